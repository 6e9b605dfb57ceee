/*
 * Setup page with three choices; each click handler awaits a shake of the tapped element's parent,
 * then raises Completed with the matching KURULUMTYPE.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Kurulum
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class KurulumPage_1 : VelvoRio.Renderer.KurulumContentPage
    {
        /// <summary>
        /// The empty default handler lets Completed be raised without a null check when nobody
        /// subscribes.
        /// </summary>
        public event EventHandler<KURULUMTYPE> Completed = (b, c) => { };

        public KurulumPage_1()
        {
            InitializeComponent();
        }
        async void Click_Demo(object sender, EventArgs e)
        {
            // The shake targets the tapped element's parent, and Completed waits until it
            // finishes.
            await FunctionAnimation.ShakeAnimationAsync(((sender as VisualElement).Parent as VisualElement));

            Completed(this, KURULUMTYPE.DEMO);

        }

        async void Click_Standart(object sender, EventArgs e)
        {
            await FunctionAnimation.ShakeAnimationAsync(((sender as VisualElement).Parent as VisualElement));

            Completed(this, KURULUMTYPE.STANDART);

        }


        async void Click_Online(object sender, EventArgs e)
        {
            await FunctionAnimation.ShakeAnimationAsync(((sender as VisualElement).Parent as VisualElement));

            // Each handler differs only in the KURULUMTYPE it passes.
            Completed(this, KURULUMTYPE.ONLINE);

        }
    }
}
