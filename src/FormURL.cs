using System.Windows.Forms;

namespace All_My_Data {
  /// <summary>
  /// Asks for a web address; the caller reads it from txtURL without the "http://" shown before it.
  /// </summary>
  public partial class FormURL : Form {

    public FormURL()
    {
      InitializeComponent();
    }
  }
}
