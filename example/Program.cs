/*
 * Builds a WPF window whose grid has two equal columns, with the image panel on the left and the
 * value table panel on the right, then runs the application until that window closes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace NovelQCExample
{
    /// <summary>
    /// Hosts a NovelQCImagePanel split 2x2 beside a NovelQCValueTablePanel filled from QCTemplate.xml.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF needs a single-threaded apartment; creating Application on any other thread throws.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application app = new Application();

            NovelQCGeneralControl.NovelQCImagePanel imagePanel = new NovelQCGeneralControl.NovelQCImagePanel();
            imagePanel.Split(2, 2);

            NovelQCGeneralControl.NovelQCValueTablePanel tablePanel = new NovelQCGeneralControl.NovelQCValueTablePanel();
            // Resolved from the executable's folder, so the template is found whatever the working
            // directory is.
            tablePanel.LoadTableDataTemplateFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QCTemplate.xml"));
            tablePanel.SetValueData("Width", "6.2");
            tablePanel.SetValueData("Height", "3.1");
            tablePanel.HideValueData("Depth");

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            // The image panel sets no column, so it stays in column 0.
            Grid.SetColumn(tablePanel, 1);
            grid.Children.Add(imagePanel);
            grid.Children.Add(tablePanel);

            Window window = new Window();
            window.Title = "QC example";
            window.Width = 900;
            window.Height = 500;
            window.Content = grid;
            app.Run(window);
        }
    }
}
