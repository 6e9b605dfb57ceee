/*
 * Layout that keeps its gradient colors as one comma-separated string of hex codes, plus a
 * stacking mode; Colors re-parses that string on every read.
 */
using System;
using VelvoRio.Models;
using Xamarin.Forms;

namespace TORVEVEX.Renderer
{
    public class CustomGradientLayout : StackLayout
    {
        public string ColorsList { get; set; }

        public Color[] Colors
        {
            get 
            {
                // A null ColorsList throws here; "#FF0000, #0000FF" gives two colors, trimmed
                // before Color.FromHex.
                string[] parse = ColorsList.Split(',');
                Color[] retVal = new Color[parse.Length];
                for (int i = 0; i < parse.Length; i++)
                {
                    retVal[i] = Color.FromHex(parse[i].Trim());
                }
                return retVal;
            }
        }
        private GradientColorStackMode _gradientType;
        public GradientColorStackMode Mode
        {
            get { return _gradientType; }
            set
            {
                _gradientType = value;
            }
        }
    }
}
