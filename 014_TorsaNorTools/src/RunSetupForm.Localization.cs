/*
 * Replaces the form caption, status-strip labels and button texts with English or Japanese
 * strings. The Japanese set is chosen when the UI localization index is 1.
 */
using System.Windows.Forms;

namespace TorsaNor.Tools
{
  partial class RunSetupFrm
  {
    private void LocalizeComponentEn()
    {
      labelSign.Text = "Sign";
      labelMessage.Text = "Message";
      btnOK.Text = "OK";
      btnHelp.Text = "Help";
      Text = "Optimization parameters";
    }

    private void LocalizeComponentJp()
    {
      labelSign.Text = "符号";
      labelMessage.Text = "メッセージ";
      btnOK.Text = "OK";
      btnHelp.Text = "ヘルプ";
      Text = "最適化パラメータ";
    }
  }
}
