/*
 * Creates the canvas at startup without placing it in the window, fills it with points, saves it
 * as a PNG named after the title in the working directory, and closes the window as soon as it has
 * loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GenArt004
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        private static string title = "Poisson DEMO";
        private static int zoom = 1;
        /// <summary>
        /// Zoom multiplies both sides; at 1 the image is 640 × 640.
        /// </summary>
        private double width = 640 * zoom;
        private double height = 640 * zoom;
        private double margin = 16;
        /// <summary>
        /// The appended backslash lets the file name be joined directly onto the directory.
        /// </summary>
        private static string currentDirectory = Environment.CurrentDirectory + @"\";
        private string format = ".png";
        private static string artist = "J. Smith";
        private Brush backgroundColor = Brushes.White;
        private string signature = string.Format("{0} - {1} {2}",
            title, DateTime.Today.Year, artist);

        public MainWindow()
        {
            InitializeComponent();
            GenArtCanvas Page = new GenArtCanvas(width, height, backgroundColor);
            Page.GeneratePoints(margin);
            Page.Save(currentDirectory + title + format);
            this.Loaded += (Sender, Args) => this.Close();
        }
    }
}
