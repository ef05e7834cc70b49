/*
 * Copies the user settings out of the static Config into a PreferencesParam object, lets a
 * property grid edit that object, and copies every field back only when OK is pressed. The grid
 * builds its rows from the attributes on PreferencesParam, so display name, help text, category
 * and masking are set there rather than in the designer. Cancel relies on the designer-set
 * CancelButton and touches no Config value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TorsaNor.Sys;

namespace RalnoVio.Frm
{
  /// <summary>
  /// The user settings of Config that the program reads and no other window sets. The grid edits a
  /// copy; OK writes it to Config, Cancel drops it. Config is saved when the program exits.
  /// </summary>
  public partial class PreferencesFrm : Form
  {
    /// <summary>
    /// Values of Config.UiLocalizationIndex.
    /// </summary>
    private enum Language
    {
      /// <summary>
      /// The numbers must match the index stored in Config, since both directions convert with a
      /// plain int cast; an index with no member here still casts without error and is written back
      /// unchanged.
      /// </summary>
      English = 0,
      Japanese = 1
    }

    /// <summary>
    /// The A/B/C prefixes order the categories, which the grid sorts by name.
    /// </summary>
    private class PreferencesParam
    {
      /// <summary>
      /// Renaming a category means changing only its constant, since every property refers to it.
      /// </summary>
      const string catGeneral = "A  General";
      const string catMessages = "B  Optimization finished";
      const string catMail = "C  Mail server";

      [Category(catGeneral)]
      [Description("Language of the user interface.")]
      [DisplayName("Language")]
      public Language Language { get; set; }

      [Category(catGeneral)]
      [Description("Indicates whether deleting table rows asks for confirmation.")]
      [DisplayName("Confirm delete")]
      public bool EditConfirmDelete { get; set; }

      [Category(catGeneral)]
      [Description("Indicates whether the FEMM files are deleted after a model import.")]
      [DisplayName("Delete FEMM files")]
      public bool DeleteFemmFiles { get; set; }

      [Category(catMessages)]
      [Description("Indicates whether a dialog is shown when an optimization finishes.")]
      [DisplayName("Show dialog")]
      public bool OptFinishedDialog { get; set; }

      [Category(catMessages)]
      [Description("Indicates whether a mail is sent when an optimization finishes.")]
      [DisplayName("Send mail")]
      public bool OptFinishedMail { get; set; }

      [Category(catMail)]
      [Description("Name or IP address of the SMTP server.")]
      [DisplayName("SMTP server")]
      public string MailSmtpServer { get; set; }

      /// <summary>
      /// The grid accepts any int here, and OK passes it to Config with no range check.
      /// </summary>
      [Category(catMail)]
      [Description("Port of the SMTP server.")]
      [DisplayName("Port")]
      public int MailServerPort { get; set; }

      [Category(catMail)]
      [Description("Indicates whether the connection uses SSL.")]
      [DisplayName("Enable SSL")]
      public bool MailServerEnableSsl { get; set; }

      [Category(catMail)]
      [Description("Indicates whether the server needs the account name and password.")]
      [DisplayName("Authenticate")]
      public bool MailServerAuthenticate { get; set; }

      [Category(catMail)]
      [Description("Account name on the SMTP server.")]
      [DisplayName("Account name")]
      public string MailAccountName { get; set; }

      /// <summary>
      /// PasswordPropertyText masks the value on screen only; properties and Config still hold it
      /// as an ordinary string.
      /// </summary>
      [Category(catMail)]
      [Description("Account password on the SMTP server.")]
      [DisplayName("Account password")]
      [PasswordPropertyText(true)]
      public string MailAccountPwd { get; set; }

      [Category(catMail)]
      [Description("Sender address of the mail.")]
      [DisplayName("From")]
      public string MailAdrFrom { get; set; }

      [Category(catMail)]
      [Description("Recipient address of the mail.")]
      [DisplayName("To")]
      public string MailAdrTo { get; set; }
    }

    /// <summary>
    /// Filled in the constructor and read in btnOK_Click; the grid writes user edits directly into
    /// it.
    /// </summary>
    private PreferencesParam properties;

    public PreferencesFrm()
    {
      InitializeComponent();

      // A fresh object, so edits made before Cancel never reach Config.
      properties = new PreferencesParam();
      properties.Language = (Language)Config.UiLocalizationIndex;
      properties.EditConfirmDelete = Config.UiEditConfirmDelete;
      properties.DeleteFemmFiles = Config.SystemDeleteFemmFiles;
      properties.OptFinishedDialog = Config.MessagesOptFinishedDialog;
      properties.OptFinishedMail = Config.MessagesOptFinishedMail;
      properties.MailSmtpServer = Config.MessagesMailSmtpServer;
      properties.MailServerPort = Config.MessagesMailServerPort;
      properties.MailServerEnableSsl = Config.MessagesMailServerEnableSsl;
      properties.MailServerAuthenticate = Config.MessagesMailServerAuthenticate;
      properties.MailAccountName = Config.MessagesMailAccountName;
      properties.MailAccountPwd = Config.MessagesMailAccountPwd;
      properties.MailAdrFrom = Config.MessagesMailAdrFrom;
      properties.MailAdrTo = Config.MessagesMailAdrTo;
      // Assigned after all fields are filled because the grid reads the property values when the
      // object is set.
      this.pgGrid.SelectedObject = properties;
    }

    /// <summary>
    /// Writes every field back in the order the constructor read them, then reports OK to the
    /// caller of ShowDialog and closes.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      // An emptied text field gives null in the grid; Config's string setters need a string.
      Config.UiLocalizationIndex = (int)properties.Language;
      Config.UiEditConfirmDelete = properties.EditConfirmDelete;
      Config.SystemDeleteFemmFiles = properties.DeleteFemmFiles;
      Config.MessagesOptFinishedDialog = properties.OptFinishedDialog;
      Config.MessagesOptFinishedMail = properties.OptFinishedMail;
      // Only the string settings need the fallback; bool, int and enum values cannot be null.
      Config.MessagesMailSmtpServer = properties.MailSmtpServer ?? string.Empty;
      Config.MessagesMailServerPort = properties.MailServerPort;
      Config.MessagesMailServerEnableSsl = properties.MailServerEnableSsl;
      Config.MessagesMailServerAuthenticate = properties.MailServerAuthenticate;
      Config.MessagesMailAccountName = properties.MailAccountName ?? string.Empty;
      Config.MessagesMailAccountPwd = properties.MailAccountPwd ?? string.Empty;
      Config.MessagesMailAdrFrom = properties.MailAdrFrom ?? string.Empty;
      Config.MessagesMailAdrTo = properties.MailAdrTo ?? string.Empty;
      // The caller can tell this result from Cancel, whose button the designer gives
      // DialogResult.Cancel.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }
  }
}
