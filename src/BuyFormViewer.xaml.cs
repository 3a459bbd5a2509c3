/*
 * Shows a purchase prompt with a yes and a no choice; yes opens the configured buy link and closes
 * the window, no only closes it.
 */
using System;
using System.Windows.Input;
using AbGui;
using AbSettings;

namespace ibanfinder
{
    /// <summary>
    /// Interaction logic for BuyFormViewer.xaml
    /// </summary>
    public partial class BuyFormViewer : ShadowedWindow
    {
        public BuyFormViewer() 
        {
            InitializeComponent();
            // Texts are set after InitializeComponent because the named m_yes and m_no elements
            // exist only once it has run.
            m_yes.Title = C.L.Buy_YesTitle;
            m_yes.Info  = C.L.Buy_YesText;
            m_no.Title  = C.L.Buy_NoTitle;

            m_header.MainWindow = this;

            if (ibanfinder.Language.IsGermanStatic())
            {
                var i = new System.Windows.Media.Imaging.BitmapImage();
                // UriSource is set between BeginInit and EndInit so the image loads once with its
                // final settings.
                i.BeginInit();
                i.UriSource = new Uri("pack://application:,,,/AbGui;component/Images/person_v2.png");
                i.EndInit();
                imagePerson.Source = i;
            }

        }

        private void m_yes_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Helper.CreateProcess( G.S.BuyLink_de );
            Close();
        }

        private void m_no_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }


    }
}
