/*
 * Draws one button that shows either its maximize glyph or its minimize glyph, switching between
 * them through element opacities whenever Modus is set.
 */
using System.Windows.Controls;
using AbGui;

namespace ibanfinder.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for MinMaxButton.xaml
    /// </summary>
    public partial class MinMaxButton : UserControl
    {
        public MinMaxButton()
        {
            InitializeComponent();
            // Goes through the setter so the opacities are applied; the field already defaults to
            // Maximize, but that alone would leave the glyph elements untouched.
            Modus = ModusTyps.Maximize;
        }

        private ModusTyps m_modus;
        public ModusTyps Modus
        {
            get { return m_modus; } 
            set
            {
                m_modus = value;
                if ( m_modus == ModusTyps.Maximize )
                    set(1, 0);
                else
                    set(0, 1);
            }
        }

        public enum ModusTyps
        {
            Maximize,
            Minimize
        }

        /// <summary>
        /// Maximize passes (1, 0): both max elements are visible and all four min elements are
        /// hidden; Minimize passes (0, 1).
        /// </summary>
        private void set(double maxOpacity, double minOpacity)
        {
            m_max1.Opacity = maxOpacity;
            m_max2.Opacity = maxOpacity;
            m_min1.Opacity = minOpacity;
            m_min2.Opacity = minOpacity;
            m_min3.Opacity = minOpacity;
            m_min4.Opacity = minOpacity;
        }
    }
}
