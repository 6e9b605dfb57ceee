using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class LoginEntry : Entry
    {
        public static readonly BindableProperty BottomLineProperty = BindableProperty.Create(nameof(BottomLine), typeof(int), typeof(LoginEntry), 0);
        public static readonly BindableProperty KeyboardStringProperty = BindableProperty.Create(nameof(KeyboardString), typeof(string), typeof(LoginEntry), null);
        public static readonly BindableProperty DoneButtonTextProperty = BindableProperty.Create(nameof(DoneButtonText), typeof(string), typeof(LoginEntry), null);

        /// <summary>
        /// Thickness of the line drawn under the entry.
        /// </summary>
        public int BottomLine
        {
            get => (int)GetValue(BottomLineProperty);
            set => SetValue(BottomLineProperty, value);
        }
        /// <summary>
        /// The characters the platform keyboard accepts, e.g. "1234567890".
        /// </summary>
        public string KeyboardString
        {
            get => (string)GetValue(KeyboardStringProperty);
            set => SetValue(KeyboardStringProperty, value);
        }
        /// <summary>
        /// Text of the keyboard's done key.
        /// </summary>
        public string DoneButtonText
        {
            get => (string)GetValue(DoneButtonTextProperty);
            set => SetValue(DoneButtonTextProperty, value);
        }
    }
}
