/*
 * Builds the loading form's layout, then makes its turquoise background see-through so only the
 * picture shows.
 */
namespace AsposeApp
{
    public partial class frmLoading : global::System.Windows.Forms.Form
    {
        public frmLoading()
        {
            try
            {
                InitializeComponent();
                // The background turns transparent only because BackColor is set to the same color
                // as TransparencyKey.
                TransparencyKey = global::System.Drawing.Color.Turquoise;
                BackColor = global::System.Drawing.Color.Turquoise;
            }
            catch
            {
            }
        }
    }
}
