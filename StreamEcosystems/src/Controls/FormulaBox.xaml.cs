namespace StreamEcosystems.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interaction logic for FormulaBox.xaml
    /// </summary>
    public partial class FormulaBox : UserControl
    {
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaBox"/> class.
        /// </summary>
        public FormulaBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the MouseEnter event of the Grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseEventArgs"/> instance containing the event data.</param>
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.image1.Source == null)
            {
                return;
            }

            // Check to see if the image is larger than the control
            if ((this.image1.Source.Height > this.RenderSize.Height) || (this.image1.Source.Width > this.RenderSize.Width))
            {
                this.popup1.IsOpen = true;
                // The popup is sized to the full image so the enlarged copy shows without scaling.
                this.popup1.Width = this.image1.Source.Width;
                this.popup1.Height = this.image1.Source.Height;
                this.image2.Source = this.image1.Source;
            }
        }

        /// <summary>
        /// Handles the MouseLeave event of the popup1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseEventArgs"/> instance containing the event data.</param>
        private void popup1_MouseLeave(object sender, MouseEventArgs e)
        {
            // The popup closes only when the pointer leaves the popup itself, not when it leaves
            // the control.
            this.popup1.IsOpen = false;
        }

        /// <summary>
        /// Loads the image.
        /// </summary>
        /// <param name="gdiImg">The GDI img.</param>
        internal void LoadImage(System.Drawing.Image gdiImg)
        {
            // If gdiImg is null blank everything
            if (gdiImg == null)
            {
                // Clearing only image1 is enough, since image2 is filled from image1 each time the
                // popup opens.
                this.image1.Source = null;
                return;
            }

            // Create a GDI Bitmap within context
            // Generate a HBitmap to use as the image source
            using System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(gdiImg);
            // GetHbitmap creates a GDI handle that CreateBitmapSourceFromHBitmap copies from; the
            // handle is deleted once the copy is made.
            IntPtr hBmp = bmp.GetHbitmap();

            // Hookup up the bitmap source
            ImageSource imgSrc = Imaging.CreateBitmapSourceFromHBitmap(hBmp, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBmp);
            // A null gdiImg leaves image1 without a source, and the mouse handler then never opens
            // the popup.
            this.image1.Source = imgSrc;
        }
    }
}
