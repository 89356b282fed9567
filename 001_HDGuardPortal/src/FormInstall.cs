/*
 * Runs a tab-page wizard that fills in the settings held by the SmileAds singleton: directory
 * paths, group names, share folders and the domain. It checks those settings against
 * DalsanoADWebService and the file system. It then either creates a new environment and saves
 * smileads.ini into the config path, or copies an existing smileads.ini there. Text boxes are
 * data-bound to SmileAds through smileADSBindingSource, and text changes, tab changes and form
 * activation all funnel into TabControlInstall_SelectedIndexChanged, which recomputes what is
 * enabled. Validation state lives only in errorProvider1, so a page's *_Validated handlers must
 * run before CheckError reads that page back.
 */
using AdminCfgDotNet;
using AdminCfgDotNet.Properties;
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace HDGuardPortal
{
  /// <summary>
  /// Settings are kept in the SmileAds.Instance and ClassConfigHelper.Instance singletons rather
  /// than in form fields, and re-running SmileAds.Init changes what the bound boxes show only after
  /// a ResetBindings call.
  /// </summary>
  public class FormInstall : Form
  {
    /// <summary>
    /// The designer points this at the SmileAds type, and the constructor later replaces that with
    /// the instance. ResetBindings(false) follows an Init that reloads the values, and
    /// ResetBindings(true) follows properties set in code.
    /// </summary>
    private BindingSource smileADSBindingSource;

    private Button buttonBack;

    private Button buttonForward;

    private Button buttonCancel;

    private Button buttonInstall;

    private FolderBrowserDialog folderBrowserDialog1;

    private ErrorProvider errorProvider1;

    private Panel panel4;

    private PictureBox pictureBox1;

    private TabControl tabControlInstall;

    private TabPage tabPageKindOfInstallation;

    private RadioButton radioButtonOldInstall;

    private RadioButton radioButtonNewInstall;

    private TextBox baseTextBox;

    private Button buttonChoseExistingBaseDir;

    private TabPage tabPageADPathes;

    private Label label1;

    private Panel panel1;

    private TextBox rootPathTextBox;

    private TextBox orgaUnitCoursesTextBox;

    private TextBox orgaUnitClassesTextBox;

    private TextBox orgaUnitStudentTextBox;

    private TextBox orgaUnitTeacherTextBox;

    private TextBox domainTextBox;

    private TabPage tabPageADGroupsAndUser;

    private Label label2;

    private TextBox studentsTextBox;

    private TextBox userAdminsTextBox;

    private TextBox teachersTextBox;

    private TextBox adminsTextBox;

    private TabPage tabPageFileSystemPathes;

    private Button buttonStudentBase;

    private Button buttonTeacherBase;

    private Button buttonBase;

    private TextBox studentNameTextBox;

    private TextBox studentBaseTextBox;

    private TextBox teacherNameTextBox;

    private TextBox teacherBaseTextBox;

    private TextBox baseNameTextBox;

    private TextBox baseTextBox1;

    private Panel panel3;

    private TabPage tabPageInformation;

    private Label label4;

    private Label label3;

    /// <summary>
    /// This is true while the wizard creates a new configuration and false while it adopts an
    /// existing smileads.ini. SetNewInstallation keeps it in step with the two radio buttons and
    /// with the folder picker on the kind page.
    /// </summary>
    private bool newInstallation = true;

    private Panel panelNotInstalled;

    private Label labelNotInstalled;

    private Panel panelAlreadyInstalled;

    private Label labelAlreadyInstalled;

    private TabPage tabPageInstall;

    private Label label5;

    private Button buttonBaseSimple;

    private TextBox baseSimpletextBox;

    private TextBox domainSimpletextBox;

    private Label label9;

    private Label label8;

    private CheckBox checkBoxKindOfInstallation;

    private StatusStrip statusStrip1;

    private ToolStripStatusLabel toolStripStatusLabel1;

    private ToolStripStatusLabel toolStripStatusLabel2;

    private Label labelHeadline;

    private Label orgaUnitCoursesLabel;

    private Label orgaUnitClassesLabel;

    private Label orgaUnitStudentLabel;

    private Label orgaUnitTeacherLabel;

    private IContainer components = null;

    /// <summary>
    /// Mono's ErrorProvider puts its icon window into the parent of the control, and a TabControl
    /// accepts only tab pages, so the icon alignment of the tab pages is skipped there.
    /// </summary>
    private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// Order matters here. The config path and installation kind must be set before SmileAds.Init
    /// reads the path, and InitializeComponent must create smileADSBindingSource before its
    /// DataSource is replaced.
    /// </summary>
    public FormInstall(string[] args)
    {
      ClassConfigHelper.Instance.Path = FormInstall.GetArgsParam(args, "path");
      if (string.IsNullOrEmpty(ClassConfigHelper.Instance.Path))
      {
        ClassConfigHelper.Instance.Path = Application.StartupPath;
      }
      string argsParam = FormInstall.GetArgsParam(args, "installationKind");
      // Any non-empty value selects kind 1, including "exists" from a bare installationKind
      // argument. Kind 1 skips the share checks in FileSystemOk and FileSystemOkSimple and is
      // passed on to CreateEnvironment.
      if (!string.IsNullOrEmpty(argsParam))
      {
        ClassConfigHelper.Instance.InstallationKind = 1;
      }
      this.InitializeComponent();
      SmileAds.Instance.Init(ClassConfigHelper.Instance.Path);
      this.smileADSBindingSource.DataSource = SmileAds.Instance;
    }

    /// <summary>
    /// Both radio states yield true, so this term never blocks the Forward or Install button.
    /// </summary>
    public bool KindOfInstallationOk
    {
      get
      {
        bool flag = false;
        if (this.radioButtonNewInstall.Checked)
        {
          flag = true;
        }
        else
        {
          flag = true;
        }
        return flag;
      }
    }

    /// <summary>
    /// The root path and four OU boxes are run through the non-empty check first, because
    /// CheckError only reads errors a handler has already set. The domain box's error, set when the
    /// page is shown, counts too because it sits on the same page.
    /// </summary>
    public bool AdoPathOk
    {
      get
      {
        bool flag = true;
        this.RootPathTextBox_Validated(this.rootPathTextBox, null);
        this.RootPathTextBox_Validated(this.orgaUnitTeacherTextBox, null);
        this.RootPathTextBox_Validated(this.orgaUnitStudentTextBox, null);
        this.RootPathTextBox_Validated(this.orgaUnitClassesTextBox, null);
        this.RootPathTextBox_Validated(this.orgaUnitCoursesTextBox, null);
        flag = !this.CheckError(this.tabPageADPathes);
        return flag;
      }
    }

    /// <summary>
    /// This reads SmileAds values rather than the detailed page's boxes, so it works while those
    /// pages are removed from the tab control. It only requires non-empty values and sets no error
    /// icons.
    /// </summary>
    public bool AdoPathOkSimple
    {
      get
      {
        bool flag = true;
        if (string.IsNullOrEmpty(this.domainSimpletextBox.Text))
        {
          flag = false;
        }
        if (string.IsNullOrEmpty(SmileAds.Instance.RootPath))
        {
          flag = false;
        }
        if (string.IsNullOrEmpty(SmileAds.Instance.OUTeacher))
        {
          flag = false;
        }
        if (string.IsNullOrEmpty(SmileAds.Instance.OUStudent))
        {
          flag = false;
        }
        if (string.IsNullOrEmpty(SmileAds.Instance.OUClasses))
        {
          flag = false;
        }
        if (string.IsNullOrEmpty(SmileAds.Instance.OUCourses))
        {
          flag = false;
        }
        return flag;
      }
    }

    /// <summary>
    /// Each group box is looked up through CheckADGroups. An empty name, or a group found outside
    /// its expected LDAP path, leaves an error that CheckError then reports for the page.
    /// </summary>
    public bool AdoObjectsOk
    {
      get
      {
        bool flag = true;
        this.AdminsTextBox_Validated(this.adminsTextBox, null);
        this.AdminsTextBox_Validated(this.userAdminsTextBox, null);
        this.AdminsTextBox_Validated(this.teachersTextBox, null);
        this.AdminsTextBox_Validated(this.studentsTextBox, null);
        flag = !this.CheckError(this.tabPageADGroupsAndUser);
        return flag;
      }
    }

    /// <summary>
    /// This does the same lookups as AdoObjectsOk but on the SmileAds values, with the domain taken
    /// from domainSimpletextBox, and it sets no error icons.
    /// </summary>
    public bool ADObjectsOkSimple
    {
      get
      {
        bool flag = true;
        if (!string.IsNullOrEmpty(FormInstall.CheckADGroups(SmileAds.Instance.Admins, this.domainSimpletextBox.Text)))
        {
          flag = false;
        }
        if (!string.IsNullOrEmpty(FormInstall.CheckADGroups(SmileAds.Instance.UserAdmins, this.domainSimpletextBox.Text)))
        {
          flag = false;
        }
        if (!string.IsNullOrEmpty(FormInstall.CheckADGroups(SmileAds.Instance.Teachers, this.domainSimpletextBox.Text)))
        {
          flag = false;
        }
        if (!string.IsNullOrEmpty(FormInstall.CheckADGroups(SmileAds.Instance.Students, this.domainSimpletextBox.Text)))
        {
          flag = false;
        }
        return flag;
      }
    }

    /// <summary>
    /// For InstallationKind 1 no folder is checked and this returns true.
    /// </summary>
    public bool FileSystemOk
    {
      get
      {
        bool flag = true;
        if (ClassConfigHelper.Instance.InstallationKind == 0)
        {
          this.BaseTextBox1_Validated(this.baseTextBox1, null);
          this.BaseTextBox1_Validated(this.teacherBaseTextBox, null);
          this.BaseTextBox1_Validated(this.studentBaseTextBox, null);
          flag = !this.CheckError(this.tabPageFileSystemPathes);
        }
        return flag;
      }
    }

    /// <summary>
    /// The domain is validated in either installation kind, so the install page's result includes
    /// the domain check even when the folder check is skipped.
    /// </summary>
    public bool FileSystemOkSimple
    {
      get
      {
        bool flag = true;
        if (ClassConfigHelper.Instance.InstallationKind == 0)
        {
          this.BaseTextBox1_Validated(this.baseSimpletextBox, null);
        }
        this.DomainTextBox_Validated(this.domainSimpletextBox, null);
        flag = !this.CheckError(this.tabPageInstall);
        return flag;
      }
    }

    /// <summary>
    /// The &amp;&amp; chain stops at the first failing term, so later checks may not run and their
    /// error icons keep their previous state.
    /// </summary>
    public bool InstallParameterOk
    {
      get
      {
        return this.KindOfInstallationOk && this.FileSystemOk && this.AdoObjectsOk && this.AdoPathOk;
      }
    }

    public bool InstallParameterOkSimple
    {
      get
      {
        return this.KindOfInstallationOk && this.FileSystemOkSimple && this.ADObjectsOkSimple && this.AdoPathOkSimple;
      }
    }

    /// <summary>
    /// Scans arguments of the form name or name#value and compares names case-insensitively. A
    /// name#value match stores the value but keeps scanning, so a later match wins, while a bare
    /// name stores "exists" and ends the scan. Example: {"path#D:\cfg", "PATH#E:\x"} returns
    /// "E:\x", and {"path"} returns "exists". No match, or only entries with two or more '#',
    /// returns an empty string.
    /// </summary>
    public static string GetArgsParam(string[] args, string searchedParam)
    {
      string empty = string.Empty;
      MyStringCollection myStringCollection1 = new MyStringCollection();
      myStringCollection1.AddRange(args);
      bool flag = false;
      int num = 0;
      while (num <= myStringCollection1.Count - 1 && !flag)
      {
        MyStringCollection myStringCollection2 = new MyStringCollection();
        MyStringCollection myStringCollection3 = myStringCollection2;
        char[] chrArray = new char[] { '#' };
        myStringCollection3.AddRange(myStringCollection1[num].Split(chrArray));
        if (myStringCollection2.Count == 1)
        {
          if (string.Compare(myStringCollection2[0], searchedParam, true, CultureInfo.CurrentCulture) == 0)
          {
            empty = "exists";
            flag = true;
          }
        }
        if (myStringCollection2.Count == 2)
        {
          if (string.Compare(myStringCollection2[0], searchedParam, true, CultureInfo.CurrentCulture) == 0)
          {
            empty = myStringCollection2[1];
            flag = false;
          }
        }
        num++;
      }
      return empty;
    }

    /// <summary>
    /// Returns an empty string when the group raises no warning: it is not found in the directory,
    /// it is found at the expected path, or the domain fails CheckDomain. It returns the LDAP path
    /// of the first hit when that hit lies elsewhere, and a fixed message when the name is empty.
    /// Callers treat any non-empty result as an error.
    /// </summary>
    private static string CheckADGroups(string groupName, string domain)
    {
      string str = string.Empty;
      if (!string.IsNullOrEmpty(groupName))
      {
        if (FormInstall.CheckDomain(domain))
        {
          MyDirectoryEntryCollection myDirectoryEntryCollection = new MyDirectoryEntryCollection();
          myDirectoryEntryCollection.AddRange(DalsanoADWebService.SearchAds(string.Empty, string.Concat("(samaccountname=", groupName, ")"), SearchScope.Subtree));
          if (myDirectoryEntryCollection.Count != 0)
          {
            MyStringCollection myStringCollection = new MyStringCollection();
            // The expected location is built by SmileAds.GetLdapPath from CN=<group>, with
            // InisSystem placed ahead of the RootPathList entries.
            myStringCollection.AddRange(SmileAds.Instance.RootPathList);
            myStringCollection.Insert(0, SmileAds.Instance.InisSystem);
            string ldapPath = SmileAds.Instance.GetLdapPath(string.Concat("CN=", groupName), myStringCollection);
            // Only the first search hit is compared, ignoring case; any further hits with the same
            // sAMAccountName are not examined.
            if (string.Compare(myDirectoryEntryCollection[0].Path, ldapPath, true, CultureInfo.CurrentCulture) != 0)
            {
              str = myDirectoryEntryCollection[0].Path;
            }
          }
        }
        else
        {
          // An invalid domain yields no message here, because the domain box reports that error
          // itself through DomainTextBox_Validated.
          str = string.Empty;
        }
      }
      else
      {
        str = "Der Gruppenname ist nicht definiert.";
      }
      return str;
    }

    /// <summary>
    /// A domain is valid only if it equals, ignoring case, the root DSE reported by
    /// DalsanoADWebService. A null or empty domain is always invalid.
    /// </summary>
    private static bool CheckDomain(string domain)
    {
      bool flag = false;
      if (!string.IsNullOrEmpty(domain))
      {
        if (string.Compare(domain, DalsanoADWebService.Instance.GetRootDse, true, CultureInfo.CurrentCulture) == 0)
        {
          flag = true;
        }
      }
      return flag;
    }

    /// <summary>
    /// Accepts only existing paths shaped like \\server\share. Splitting "\\srv\data" on
    /// backslashes gives "", "", "srv", "data", which passes the shape tests and then goes to
    /// Directory.Exists. "C:\data" gives two parts and fails, and "\\srv\" gives "", "", "srv", ""
    /// and fails on the empty share part.
    /// </summary>
    private static bool CheckUNCPath(string path)
    {
      bool flag = true;
      MyStringCollection myStringCollection = new MyStringCollection();
      MyStringCollection myStringCollection1 = myStringCollection;
      char[] chrArray = new char[] { '\\' };
      myStringCollection1.AddRange(path.Split(chrArray));
      if (myStringCollection.Count >= 4)
      {
        if (!string.IsNullOrEmpty(myStringCollection[0]))
        {
          flag = false;
        }
        if (!string.IsNullOrEmpty(myStringCollection[1]))
        {
          flag = false;
        }
        if (myStringCollection[2].Length == 0)
        {
          flag = false;
        }
        if (myStringCollection[3].Length == 0)
        {
          flag = false;
        }
        // Directory.Exists runs only after the shape tests pass, so a local or malformed path
        // fails without touching the file system.
        if (flag)
        {
          if (!Directory.Exists(path))
          {
            flag = false;
          }
        }
      }
      else
      {
        flag = false;
      }
      return flag;
    }

    /// <summary>
    /// Only the page's direct children are inspected, and the result is true if any of them carries
    /// non-empty error text.
    /// </summary>
    private bool CheckError(TabPage aTP)
    {
      bool flag = false;
      // A copy, because Mono's ErrorProvider adds its icon windows to the page during GetError.
      Control[] controls = new Control[aTP.Controls.Count];
      aTP.Controls.CopyTo(controls, 0);
      foreach (Control control in controls)
      {
        if (!string.IsNullOrEmpty(this.errorProvider1.GetError(control)))
        {
          flag = true;
        }
      }
      return flag;
    }

    private void ButtonBack_Click(object sender, EventArgs e)
    {
      if (this.tabControlInstall.SelectedIndex > 0)
      {
        this.tabControlInstall.SelectedIndex -= 1;
      }
    }

    /// <summary>
    /// There is no upper bound here. TabControlInstall_SelectedIndexChanged disables Forward on the
    /// last page of either layout.
    /// </summary>
    private void ButtonForward_Click(object sender, EventArgs e)
    {
      this.tabControlInstall.SelectedIndex += 1;
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// A chosen folder containing smileads.ini is loaded into SmileAds, and DalsanoADWebService is
    /// pointed at the stored domain. A folder without that file switches the wizard back to a new
    /// installation against the root DSE domain.
    /// </summary>
    private void ButtonChoseExistingBaseDir_Click(object sender, EventArgs e)
    {
      this.folderBrowserDialog1.SelectedPath = this.baseTextBox.Text;
      if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        this.baseTextBox.Text = this.folderBrowserDialog1.SelectedPath;
        if (Directory.Exists(this.baseTextBox.Text))
        {
          // An existing setup loads smileads.ini from the chosen folder itself, the file that
          // ButtonInstall_Click copies.
          if (File.Exists(this.baseTextBox.Text + "\\smileads.ini"))
          {
            SmileAds.Instance.Init(this.baseTextBox.Text);
            this.smileADSBindingSource.ResetBindings(false);
            DalsanoADWebService.Instance.Domain = SmileAds.Instance.Domain;
          }
          else
          {
            this.SetNewInstallation(true);
            DalsanoADWebService.Instance.Domain = DalsanoADWebService.Instance.GetRootDse;
          }
        }
      }
    }

    /// <summary>
    /// Base is stored even when the chosen folder is not a valid share. Only a valid share also
    /// fills the teacher and student folders, and only the ones whose boxes are still empty.
    /// Example: choosing \\srv\home with an empty teacher box and a filled student box sets
    /// TeacherBase only.
    /// </summary>
    private void ButtonBase_Click(object sender, EventArgs e)
    {
      this.folderBrowserDialog1.SelectedPath = this.baseTextBox1.Text;
      if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        SmileAds.Instance.Base = this.folderBrowserDialog1.SelectedPath;
        if (FormInstall.CheckUNCPath(this.folderBrowserDialog1.SelectedPath))
        {
          if (string.IsNullOrEmpty(this.teacherBaseTextBox.Text))
          {
            SmileAds.Instance.TeacherBase = this.folderBrowserDialog1.SelectedPath;
          }
          if (string.IsNullOrEmpty(this.studentBaseTextBox.Text))
          {
            SmileAds.Instance.StudentBase = this.folderBrowserDialog1.SelectedPath;
          }
          this.BaseTextBox1_Validated(this.baseTextBox1, e);
          this.BaseTextBox1_Validated(this.teacherBaseTextBox, e);
          this.BaseTextBox1_Validated(this.studentBaseTextBox, e);
          this.TabControlInstall_SelectedIndexChanged(sender, e);
        }
        // Runs in both branches so every bound box shows the new SmileAds values.
        this.smileADSBindingSource.ResetBindings(true);
      }
    }

    /// <summary>
    /// One folder becomes base, teacher and student folder alike, set without a prior share check.
    /// Bindings are refreshed before the validator runs so that it sees the new text.
    /// </summary>
    private void ButtonBaseSimple_Click(object sender, EventArgs e)
    {
      this.folderBrowserDialog1.SelectedPath = this.baseSimpletextBox.Text;
      if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        SmileAds.Instance.Base = this.folderBrowserDialog1.SelectedPath;
        SmileAds.Instance.TeacherBase = this.folderBrowserDialog1.SelectedPath;
        SmileAds.Instance.StudentBase = this.folderBrowserDialog1.SelectedPath;
        this.smileADSBindingSource.ResetBindings(true);
        this.BaseTextBox1_Validated(this.baseSimpletextBox, e);
        this.TabControlInstall_SelectedIndexChanged(sender, e);
      }
    }

    /// <summary>
    /// Writes the box directly and validates it at once, so the error icon and button states update
    /// without the user leaving the field.
    /// </summary>
    private void ButtonStudentBase_Click(object sender, EventArgs e)
    {
      this.folderBrowserDialog1.SelectedPath = this.studentBaseTextBox.Text;
      if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        this.studentBaseTextBox.Text = this.folderBrowserDialog1.SelectedPath;
        this.BaseTextBox1_Validated(this.studentBaseTextBox, e);
        this.TabControlInstall_SelectedIndexChanged(sender, e);
      }
    }

    private void ButtonTeacherBase_Click(object sender, EventArgs e)
    {
      this.folderBrowserDialog1.SelectedPath = this.teacherBaseTextBox.Text;
      if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        this.teacherBaseTextBox.Text = this.folderBrowserDialog1.SelectedPath;
        this.BaseTextBox1_Validated(this.teacherBaseTextBox, e);
        this.TabControlInstall_SelectedIndexChanged(sender, e);
      }
    }

    /// <summary>
    /// Navigation and Install are disabled while the work runs and re-enabled before the final
    /// state switch.
    /// </summary>
    private void ButtonInstall_Click(object sender, EventArgs e)
    {
      this.tabControlInstall.Enabled = false;
      this.buttonBack.Enabled = false;
      this.buttonCancel.Enabled = false;
      this.buttonInstall.Enabled = false;
      if (this.newInstallation)
      {
        // EndEdit commits any pending edits from the bound boxes into SmileAds before its values
        // are read.
        this.smileADSBindingSource.EndEdit();
        // Each Real* value holds what ClassMyShare.NetShareGetPath returns for the matching share
        // path.
        SmileAds.Instance.RealBase = ClassMyShare.NetShareGetPath(SmileAds.Instance.Base);
        SmileAds.Instance.RealStudentBase = ClassMyShare.NetShareGetPath(SmileAds.Instance.StudentBase);
        SmileAds.Instance.RealTeacherBase = ClassMyShare.NetShareGetPath(SmileAds.Instance.TeacherBase);
        this.smileADSBindingSource.ResetBindings(true);
        // Environment creation runs before SaveConfig writes smileads.ini into the config path.
        // baseTextBox is then set to that path for the reload that follows.
        MySchoolObject.CreateEnvironment(ClassConfigHelper.Instance.InstallationKind);
        SmileAds.Instance.SaveConfig(ClassConfigHelper.Instance.Path + "//smileads.ini");
        this.baseTextBox.Text = ClassConfigHelper.Instance.Path;
      }
      else
      {
        // Overwrites any smileads.ini in the config path with the one from the chosen folder, then
        // loads it from the config path.
        File.Copy(this.baseTextBox.Text + "\\smileads.ini", ClassConfigHelper.Instance.Path + "\\smileads.ini", true);
        SmileAds.Instance.Init(ClassConfigHelper.Instance.Path);
        this.smileADSBindingSource.ResetBindings(false);
      }
      this.tabControlInstall.Enabled = true;
      this.buttonBack.Enabled = true;
      this.buttonCancel.Enabled = true;
      this.buttonInstall.Enabled = true;
      // Afterwards the wizard switches to the non-new state, which reloads SmileAds from
      // baseTextBox's folder; after a new installation that is the config folder just saved.
      this.SetNewInstallation(false);
    }

    /// <summary>
    /// Unchecked gives two pages ending in tabPageInstall, and checked gives five pages ending in
    /// tabPageFileSystemPathes, where Install uses the detailed checks. The page-count tests skip a
    /// rebuild when the layout already matches; FormInstall_Activated calls this on every
    /// activation.
    /// </summary>
    private void CheckBoxKindOfInstallation_CheckedChanged(object sender, EventArgs e)
    {
      if (FormInstall.OnMono)
      {
        // Mono's TabControl throws when the focused control leaves with its page on Clear.
        this.ActiveControl = this.buttonCancel;
      }
      if (!((CheckBox)sender).Checked)
      {
        if (this.tabControlInstall.TabPages.Count != 2)
        {
          this.tabControlInstall.TabPages.Clear();
          this.tabControlInstall.TabPages.Add(this.tabPageInformation);
          this.tabControlInstall.TabPages.Add(this.tabPageInstall);
        }
      }
      else if (this.tabControlInstall.TabPages.Count != 5)
      {
        this.tabControlInstall.TabPages.Clear();
        this.tabControlInstall.TabPages.Add(this.tabPageInformation);
        this.tabControlInstall.TabPages.Add(this.tabPageKindOfInstallation);
        this.tabControlInstall.TabPages.Add(this.tabPageADPathes);
        this.tabControlInstall.TabPages.Add(this.tabPageADGroupsAndUser);
        this.tabControlInstall.TabPages.Add(this.tabPageFileSystemPathes);
      }
    }

    /// <summary>
    /// Attached to TextChanged of most bound boxes, so each keystroke re-runs the current page's
    /// checks, including directory lookups on the group page.
    /// </summary>
    private void SetState(object sender, EventArgs e)
    {
      this.TabControlInstall_SelectedIndexChanged(sender, e);
    }

    /// <summary>
    /// Reloads SmileAds from the config path for a new installation, or from baseTextBox's folder
    /// otherwise. It then aligns the flag, both radio buttons and the folder picker, but does not
    /// refresh smileADSBindingSource itself.
    /// </summary>
    private void SetNewInstallation(bool newInstall)
    {
      if (newInstall)
      {
        SmileAds.Instance.Init(ClassConfigHelper.Instance.Path);
      }
      else
      {
        SmileAds.Instance.Init(this.baseTextBox.Text);
      }
      this.newInstallation = newInstall;
      this.radioButtonNewInstall.Checked = newInstall;
      this.radioButtonOldInstall.Checked = !newInstall;
      this.baseTextBox.Enabled = !newInstall;
      this.buttonChoseExistingBaseDir.Enabled = !newInstall;
    }

    /// <summary>
    /// Central state refresh. defaultConfig holds when SmileAds reports a default config and a new
    /// installation is chosen, and input fields are editable only then. Each page with inputs
    /// re-runs its validators before the matching Ok property reads errorProvider1.
    /// </summary>
    private void TabControlInstall_SelectedIndexChanged(object sender, EventArgs e)
    {
      bool defaultConfig = SmileAds.Instance.DefaultConfig && this.newInstallation;
      if (defaultConfig)
      {
        this.toolStripStatusLabel2.Text = Resources.notInstalled;
      }
      else
      {
        this.toolStripStatusLabel2.Text = Resources.installed;
      }
      if (this.tabControlInstall.SelectedTab == this.tabPageInformation)
      {
        this.panelAlreadyInstalled.Visible = !defaultConfig;
        this.panelNotInstalled.Visible = defaultConfig;
        this.buttonBack.Enabled = false;
        this.buttonForward.Enabled = true;
        this.buttonInstall.Visible = false;
      }
      else if (this.tabControlInstall.SelectedTab == this.tabPageKindOfInstallation)
      {
        // Both radio buttons are enabled except when a new installation is chosen over a config
        // that is not the default.
        this.radioButtonNewInstall.Enabled = defaultConfig || !this.newInstallation;
        this.radioButtonOldInstall.Enabled = defaultConfig || !this.newInstallation;
        this.baseTextBox.Enabled = defaultConfig;
        this.buttonChoseExistingBaseDir.Enabled = defaultConfig;
        // This reloads SmileAds each time the kind page is shown, following whichever radio button
        // is checked.
        this.SetNewInstallation(this.radioButtonNewInstall.Checked);
        this.buttonBack.Enabled = true;
        this.buttonForward.Enabled = this.KindOfInstallationOk;
        this.buttonInstall.Visible = false;
      }
      else if (this.tabControlInstall.SelectedTab == this.tabPageADPathes)
      {
        this.domainTextBox.Enabled = defaultConfig;
        this.rootPathTextBox.Enabled = defaultConfig;
        this.orgaUnitTeacherTextBox.Enabled = defaultConfig;
        this.orgaUnitStudentTextBox.Enabled = defaultConfig;
        this.orgaUnitClassesTextBox.Enabled = defaultConfig;
        this.orgaUnitCoursesTextBox.Enabled = defaultConfig;
        this.DomainTextBox_Validated(this.domainTextBox, e);
        this.buttonBack.Enabled = true;
        this.buttonForward.Enabled = this.AdoPathOk;
        this.buttonInstall.Visible = false;
      }
      else if (this.tabControlInstall.SelectedTab == this.tabPageADGroupsAndUser)
      {
        this.adminsTextBox.Enabled = defaultConfig;
        this.userAdminsTextBox.Enabled = defaultConfig;
        this.teachersTextBox.Enabled = defaultConfig;
        this.studentsTextBox.Enabled = defaultConfig;
        this.AdminsTextBox_Validated(this.adminsTextBox, null);
        this.AdminsTextBox_Validated(this.userAdminsTextBox, null);
        this.AdminsTextBox_Validated(this.teachersTextBox, null);
        this.AdminsTextBox_Validated(this.studentsTextBox, null);
        this.buttonBack.Enabled = true;
        this.buttonForward.Enabled = this.AdoObjectsOk;
        this.buttonInstall.Visible = false;
      }
      else if (this.tabControlInstall.SelectedTab != this.tabPageFileSystemPathes)
      {
        if (this.tabControlInstall.SelectedTab == this.tabPageInstall)
        {
          this.buttonBaseSimple.Enabled = defaultConfig;
          this.DomainTextBox_Validated(this.domainSimpletextBox, e);
          this.buttonBack.Enabled = true;
          this.buttonForward.Enabled = false;
          this.buttonInstall.Visible = defaultConfig;
          // Install shows and works here only under defaultConfig, so adopting an existing
          // configuration is offered only in the five-page layout.
          this.buttonInstall.Enabled = !this.InstallParameterOkSimple ? false : defaultConfig;
        }
      }
      else
      {
        this.buttonBase.Enabled = defaultConfig;
        this.buttonTeacherBase.Enabled = defaultConfig;
        this.buttonStudentBase.Enabled = defaultConfig;
        this.baseTextBox1.Enabled = defaultConfig;
        this.baseNameTextBox.Enabled = defaultConfig;
        this.teacherBaseTextBox.Enabled = defaultConfig;
        this.teacherNameTextBox.Enabled = defaultConfig;
        this.studentBaseTextBox.Enabled = defaultConfig;
        this.studentNameTextBox.Enabled = defaultConfig;
        this.buttonBack.Enabled = true;
        this.buttonForward.Enabled = false;
        this.buttonInstall.Visible = defaultConfig || !this.newInstallation;
        // Install is enabled when the parameters pass and either defaultConfig holds or an
        // existing installation is being adopted. With a new installation over a config that is
        // not the default, it stays disabled.
        this.buttonInstall.Enabled = (this.InstallParameterOk && defaultConfig ? true : !this.newInstallation && this.InstallParameterOk);
      }
      // The headline prefers the selected page's tooltip text and falls back to its tab caption.
      if (this.tabControlInstall.SelectedTab != null)
      {
        if (!string.IsNullOrEmpty(this.tabControlInstall.SelectedTab.ToolTipText))
        {
          this.labelHeadline.Text = this.tabControlInstall.SelectedTab.ToolTipText;
        }
        else
        {
          this.labelHeadline.Text = this.tabControlInstall.SelectedTab.Text;
        }
      }
    }

    /// <summary>
    /// Shared by all folder boxes, it gives three outcomes: empty, a valid existing share, or
    /// invalid. Setting an empty error string clears the icon.
    /// </summary>
    private void BaseTextBox1_Validated(object sender, EventArgs e)
    {
      Control control = sender as Control;
      if (string.IsNullOrEmpty(control.Text))
      {
        this.errorProvider1.SetError(control, "Das Verzeichnis wurde nicht hinterlegt.");
      }
      else if (FormInstall.CheckUNCPath(control.Text))
      {
        this.errorProvider1.SetError(control, string.Empty);
      }
      else
      {
        this.errorProvider1.SetError(control, "Das Verzeichnis ist ungültig.");
      }
    }

    /// <summary>
    /// The domain passes only if it matches the root DSE, ignoring case; see CheckDomain.
    /// </summary>
    private void DomainTextBox_Validated(object sender, EventArgs e)
    {
      bool flag = false;
      Control control = (Control)sender;
      flag = FormInstall.CheckDomain(control.Text);
      if (flag)
      {
        this.errorProvider1.SetError(control, string.Empty);
      }
      else
      {
        this.errorProvider1.SetError(control, "Die Domäne ist ungültig.");
      }
    }

    /// <summary>
    /// This always checks against domainTextBox's text, even when called for other boxes;
    /// domainSimpletextBox is bound to the same Domain property.
    /// </summary>
    private void AdminsTextBox_Validated(object sender, EventArgs e)
    {
      TextBox textBox = sender as TextBox;
      string str = FormInstall.CheckADGroups(textBox.Text, this.domainTextBox.Text);
      if (string.IsNullOrEmpty(str))
      {
        this.errorProvider1.SetError(textBox, string.Empty);
      }
      else
      {
        this.errorProvider1.SetError(textBox, string.Concat("Object ist an anderer Stelle schon vorhanden: ", str));
      }
    }

    /// <summary>
    /// Only tests for non-empty text, and it is also attached to the three folder-name boxes.
    /// </summary>
    private void RootPathTextBox_Validated(object sender, EventArgs e)
    {
      bool flag = false;
      Control control = sender as Control;
      if (!string.IsNullOrEmpty(control.Text))
      {
        flag = true;
      }
      if (flag)
      {
        this.errorProvider1.SetError(control, string.Empty);
      }
      else
      {
        this.errorProvider1.SetError(control, "Der Name ist ungültig.");
      }
    }

    private void RadioButtonOldInstall_Click(object sender, EventArgs e)
    {
      this.SetNewInstallation(false);
    }

    private void RadioButtonNewInstall_Click(object sender, EventArgs e)
    {
      this.SetNewInstallation(true);
    }

    /// <summary>
    /// Runs on every activation, including return from the folder dialog. It refreshes button
    /// states and reapplies the page layout that matches the checkbox.
    /// </summary>
    private void FormInstall_Activated(object sender, EventArgs e)
    {
      this.TabControlInstall_SelectedIndexChanged(sender, e);
      this.CheckBoxKindOfInstallation_CheckedChanged(this.checkBoxKindOfInstallation, e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls from resources and binds each box to a SmileAds property, with both
    /// domain boxes and both base boxes sharing one property. TextChanged is wired to SetState and
    /// Validated to the matching check, though domainSimpletextBox gets no SetState and the OU
    /// boxes get no Validated handler. All six pages are added here until the checkbox handler
    /// rebuilds the tab control.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      Label baseLabel1 = new Label();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormInstall));
      Label baseNameLabel = new Label();
      Label teacherBaseLabel = new Label();
      Label teacherNameLabel = new Label();
      Label studentBaseLabel = new Label();
      Label studentNameLabel = new Label();
      Label adminsLabel = new Label();
      Label teachersLabel = new Label();
      Label userAdminsLabel = new Label();
      Label studentsLabel = new Label();
      Label domainLabel = new Label();
      this.orgaUnitTeacherLabel = new Label();
      this.orgaUnitStudentLabel = new Label();
      this.orgaUnitClassesLabel = new Label();
      this.orgaUnitCoursesLabel = new Label();
      Label rootPathLabel = new Label();
      Label label6 = new Label();
      Label label7 = new Label();
      this.buttonBack = new Button();
      this.buttonForward = new Button();
      this.buttonCancel = new Button();
      this.buttonInstall = new Button();
      this.folderBrowserDialog1 = new FolderBrowserDialog();
      this.errorProvider1 = new ErrorProvider(this.components);
      this.panel4 = new Panel();
      this.labelHeadline = new Label();
      this.pictureBox1 = new PictureBox();
      this.tabPageFileSystemPathes = new TabPage();
      this.label3 = new Label();
      this.buttonStudentBase = new Button();
      this.buttonTeacherBase = new Button();
      this.buttonBase = new Button();
      this.studentNameTextBox = new TextBox();
      this.smileADSBindingSource = new BindingSource(this.components);
      this.studentBaseTextBox = new TextBox();
      this.teacherNameTextBox = new TextBox();
      this.teacherBaseTextBox = new TextBox();
      this.baseNameTextBox = new TextBox();
      this.baseTextBox1 = new TextBox();
      this.panel3 = new Panel();
      this.tabPageADGroupsAndUser = new TabPage();
      this.label2 = new Label();
      this.studentsTextBox = new TextBox();
      this.userAdminsTextBox = new TextBox();
      this.teachersTextBox = new TextBox();
      this.adminsTextBox = new TextBox();
      this.tabPageADPathes = new TabPage();
      this.label1 = new Label();
      this.panel1 = new Panel();
      this.rootPathTextBox = new TextBox();
      this.orgaUnitCoursesTextBox = new TextBox();
      this.orgaUnitClassesTextBox = new TextBox();
      this.orgaUnitStudentTextBox = new TextBox();
      this.orgaUnitTeacherTextBox = new TextBox();
      this.domainTextBox = new TextBox();
      this.tabPageKindOfInstallation = new TabPage();
      this.label4 = new Label();
      this.radioButtonOldInstall = new RadioButton();
      this.radioButtonNewInstall = new RadioButton();
      this.baseTextBox = new TextBox();
      this.buttonChoseExistingBaseDir = new Button();
      this.tabControlInstall = new TabControl();
      this.tabPageInformation = new TabPage();
      this.checkBoxKindOfInstallation = new CheckBox();
      this.panelNotInstalled = new Panel();
      this.labelNotInstalled = new Label();
      this.panelAlreadyInstalled = new Panel();
      this.labelAlreadyInstalled = new Label();
      this.tabPageInstall = new TabPage();
      this.label9 = new Label();
      this.label8 = new Label();
      this.buttonBaseSimple = new Button();
      this.baseSimpletextBox = new TextBox();
      this.domainSimpletextBox = new TextBox();
      this.label5 = new Label();
      this.statusStrip1 = new StatusStrip();
      this.toolStripStatusLabel1 = new ToolStripStatusLabel();
      this.toolStripStatusLabel2 = new ToolStripStatusLabel();
      ((ISupportInitialize)this.errorProvider1).BeginInit();
      this.panel4.SuspendLayout();
      ((ISupportInitialize)this.pictureBox1).BeginInit();
      this.tabPageFileSystemPathes.SuspendLayout();
      ((ISupportInitialize)this.smileADSBindingSource).BeginInit();
      this.tabPageADGroupsAndUser.SuspendLayout();
      this.tabPageADPathes.SuspendLayout();
      this.tabPageKindOfInstallation.SuspendLayout();
      this.tabControlInstall.SuspendLayout();
      this.tabPageInformation.SuspendLayout();
      this.panelNotInstalled.SuspendLayout();
      this.panelAlreadyInstalled.SuspendLayout();
      this.tabPageInstall.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      base.SuspendLayout();
      componentResourceManager.ApplyResources(baseLabel1, "baseLabel1");
      this.errorProvider1.SetIconAlignment(baseLabel1, (ErrorIconAlignment)componentResourceManager.GetObject("baseLabel1.IconAlignment"));
      baseLabel1.Name = "baseLabel1";
      componentResourceManager.ApplyResources(baseNameLabel, "baseNameLabel");
      this.errorProvider1.SetIconAlignment(baseNameLabel, (ErrorIconAlignment)componentResourceManager.GetObject("baseNameLabel.IconAlignment"));
      baseNameLabel.Name = "baseNameLabel";
      componentResourceManager.ApplyResources(teacherBaseLabel, "teacherBaseLabel");
      this.errorProvider1.SetIconAlignment(teacherBaseLabel, (ErrorIconAlignment)componentResourceManager.GetObject("teacherBaseLabel.IconAlignment"));
      teacherBaseLabel.Name = "teacherBaseLabel";
      componentResourceManager.ApplyResources(teacherNameLabel, "teacherNameLabel");
      this.errorProvider1.SetIconAlignment(teacherNameLabel, (ErrorIconAlignment)componentResourceManager.GetObject("teacherNameLabel.IconAlignment"));
      teacherNameLabel.Name = "teacherNameLabel";
      componentResourceManager.ApplyResources(studentBaseLabel, "studentBaseLabel");
      this.errorProvider1.SetIconAlignment(studentBaseLabel, (ErrorIconAlignment)componentResourceManager.GetObject("studentBaseLabel.IconAlignment"));
      studentBaseLabel.Name = "studentBaseLabel";
      componentResourceManager.ApplyResources(studentNameLabel, "studentNameLabel");
      this.errorProvider1.SetIconAlignment(studentNameLabel, (ErrorIconAlignment)componentResourceManager.GetObject("studentNameLabel.IconAlignment"));
      studentNameLabel.Name = "studentNameLabel";
      componentResourceManager.ApplyResources(adminsLabel, "adminsLabel");
      this.errorProvider1.SetIconAlignment(adminsLabel, (ErrorIconAlignment)componentResourceManager.GetObject("adminsLabel.IconAlignment"));
      adminsLabel.Name = "adminsLabel";
      componentResourceManager.ApplyResources(teachersLabel, "teachersLabel");
      this.errorProvider1.SetIconAlignment(teachersLabel, (ErrorIconAlignment)componentResourceManager.GetObject("teachersLabel.IconAlignment"));
      teachersLabel.Name = "teachersLabel";
      componentResourceManager.ApplyResources(userAdminsLabel, "userAdminsLabel");
      this.errorProvider1.SetIconAlignment(userAdminsLabel, (ErrorIconAlignment)componentResourceManager.GetObject("userAdminsLabel.IconAlignment"));
      userAdminsLabel.Name = "userAdminsLabel";
      componentResourceManager.ApplyResources(studentsLabel, "studentsLabel");
      this.errorProvider1.SetIconAlignment(studentsLabel, (ErrorIconAlignment)componentResourceManager.GetObject("studentsLabel.IconAlignment"));
      studentsLabel.Name = "studentsLabel";
      componentResourceManager.ApplyResources(domainLabel, "domainLabel");
      this.errorProvider1.SetIconAlignment(domainLabel, (ErrorIconAlignment)componentResourceManager.GetObject("domainLabel.IconAlignment"));
      domainLabel.Name = "domainLabel";
      componentResourceManager.ApplyResources(this.orgaUnitTeacherLabel, "orgaUnitTeacherLabel");
      this.errorProvider1.SetIconAlignment(this.orgaUnitTeacherLabel, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitTeacherLabel.IconAlignment"));
      this.orgaUnitTeacherLabel.Name = "orgaUnitTeacherLabel";
      componentResourceManager.ApplyResources(this.orgaUnitStudentLabel, "orgaUnitStudentLabel");
      this.errorProvider1.SetIconAlignment(this.orgaUnitStudentLabel, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitStudentLabel.IconAlignment"));
      this.orgaUnitStudentLabel.Name = "orgaUnitStudentLabel";
      componentResourceManager.ApplyResources(this.orgaUnitClassesLabel, "orgaUnitClassesLabel");
      this.errorProvider1.SetIconAlignment(this.orgaUnitClassesLabel, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitClassesLabel.IconAlignment"));
      this.orgaUnitClassesLabel.Name = "orgaUnitClassesLabel";
      componentResourceManager.ApplyResources(this.orgaUnitCoursesLabel, "orgaUnitCoursesLabel");
      this.errorProvider1.SetIconAlignment(this.orgaUnitCoursesLabel, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitCoursesLabel.IconAlignment"));
      this.orgaUnitCoursesLabel.Name = "orgaUnitCoursesLabel";
      componentResourceManager.ApplyResources(rootPathLabel, "rootPathLabel");
      this.errorProvider1.SetIconAlignment(rootPathLabel, (ErrorIconAlignment)componentResourceManager.GetObject("rootPathLabel.IconAlignment"));
      rootPathLabel.Name = "rootPathLabel";
      componentResourceManager.ApplyResources(label6, "label6");
      this.errorProvider1.SetIconAlignment(label6, (ErrorIconAlignment)componentResourceManager.GetObject("label6.IconAlignment"));
      label6.Name = "label6";
      componentResourceManager.ApplyResources(label7, "label7");
      this.errorProvider1.SetIconAlignment(label7, (ErrorIconAlignment)componentResourceManager.GetObject("label7.IconAlignment"));
      label7.Name = "label7";
      componentResourceManager.ApplyResources(this.buttonBack, "buttonBack");
      this.errorProvider1.SetIconAlignment(this.buttonBack, (ErrorIconAlignment)componentResourceManager.GetObject("buttonBack.IconAlignment"));
      this.buttonBack.Name = "buttonBack";
      this.buttonBack.UseVisualStyleBackColor = true;
      this.buttonBack.Click += new EventHandler(this.ButtonBack_Click);
      this.errorProvider1.SetIconAlignment(this.buttonForward, (ErrorIconAlignment)componentResourceManager.GetObject("buttonForward.IconAlignment"));
      componentResourceManager.ApplyResources(this.buttonForward, "buttonForward");
      this.buttonForward.Name = "buttonForward";
      this.buttonForward.UseVisualStyleBackColor = true;
      this.buttonForward.Click += new EventHandler(this.ButtonForward_Click);
      this.errorProvider1.SetIconAlignment(this.buttonCancel, (ErrorIconAlignment)componentResourceManager.GetObject("buttonCancel.IconAlignment"));
      componentResourceManager.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
      this.errorProvider1.SetIconAlignment(this.buttonInstall, (ErrorIconAlignment)componentResourceManager.GetObject("buttonInstall.IconAlignment"));
      componentResourceManager.ApplyResources(this.buttonInstall, "buttonInstall");
      this.buttonInstall.Name = "buttonInstall";
      this.buttonInstall.UseVisualStyleBackColor = true;
      this.buttonInstall.Click += new EventHandler(this.ButtonInstall_Click);
      this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
      this.folderBrowserDialog1.ShowNewFolderButton = false;
      this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      this.errorProvider1.ContainerControl = this;
      componentResourceManager.ApplyResources(this.panel4, "panel4");
      this.panel4.BackColor = Color.White;
      this.panel4.Controls.Add(this.labelHeadline);
      this.panel4.Controls.Add(this.pictureBox1);
      this.errorProvider1.SetIconAlignment(this.panel4, (ErrorIconAlignment)componentResourceManager.GetObject("panel4.IconAlignment"));
      this.panel4.Name = "panel4";
      componentResourceManager.ApplyResources(this.labelHeadline, "labelHeadline");
      this.labelHeadline.Name = "labelHeadline";
      this.errorProvider1.SetIconAlignment(this.pictureBox1, (ErrorIconAlignment)componentResourceManager.GetObject("pictureBox1.IconAlignment"));
      this.pictureBox1.Image = AdminCfgDotNet.Properties.Resources.bb2eb9f2ad;
      componentResourceManager.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      componentResourceManager.ApplyResources(this.tabPageFileSystemPathes, "tabPageFileSystemPathes");
      this.tabPageFileSystemPathes.Controls.Add(this.label3);
      this.tabPageFileSystemPathes.Controls.Add(this.buttonStudentBase);
      this.tabPageFileSystemPathes.Controls.Add(this.buttonTeacherBase);
      this.tabPageFileSystemPathes.Controls.Add(this.buttonBase);
      this.tabPageFileSystemPathes.Controls.Add(this.studentNameTextBox);
      this.tabPageFileSystemPathes.Controls.Add(this.studentBaseTextBox);
      this.tabPageFileSystemPathes.Controls.Add(this.teacherNameTextBox);
      this.tabPageFileSystemPathes.Controls.Add(this.teacherBaseTextBox);
      this.tabPageFileSystemPathes.Controls.Add(this.baseNameTextBox);
      this.tabPageFileSystemPathes.Controls.Add(this.baseTextBox1);
      this.tabPageFileSystemPathes.Controls.Add(this.panel3);
      this.tabPageFileSystemPathes.Controls.Add(studentNameLabel);
      this.tabPageFileSystemPathes.Controls.Add(studentBaseLabel);
      this.tabPageFileSystemPathes.Controls.Add(teacherNameLabel);
      this.tabPageFileSystemPathes.Controls.Add(teacherBaseLabel);
      this.tabPageFileSystemPathes.Controls.Add(baseNameLabel);
      this.tabPageFileSystemPathes.Controls.Add(baseLabel1);
      if (!FormInstall.OnMono)
      {
        this.errorProvider1.SetIconAlignment(this.tabPageFileSystemPathes, (ErrorIconAlignment)componentResourceManager.GetObject("tabPageFileSystemPathes.IconAlignment"));
      }
      this.tabPageFileSystemPathes.Name = "tabPageFileSystemPathes";
      this.tabPageFileSystemPathes.UseVisualStyleBackColor = true;
      this.errorProvider1.SetIconAlignment(this.label3, (ErrorIconAlignment)componentResourceManager.GetObject("label3.IconAlignment"));
      componentResourceManager.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      this.errorProvider1.SetIconAlignment(this.buttonStudentBase, (ErrorIconAlignment)componentResourceManager.GetObject("buttonStudentBase.IconAlignment"));
      componentResourceManager.ApplyResources(this.buttonStudentBase, "buttonStudentBase");
      this.buttonStudentBase.Name = "buttonStudentBase";
      this.buttonStudentBase.UseVisualStyleBackColor = true;
      this.buttonStudentBase.Click += new EventHandler(this.ButtonStudentBase_Click);
      this.errorProvider1.SetIconAlignment(this.buttonTeacherBase, (ErrorIconAlignment)componentResourceManager.GetObject("buttonTeacherBase.IconAlignment"));
      componentResourceManager.ApplyResources(this.buttonTeacherBase, "buttonTeacherBase");
      this.buttonTeacherBase.Name = "buttonTeacherBase";
      this.buttonTeacherBase.UseVisualStyleBackColor = true;
      this.buttonTeacherBase.Click += new EventHandler(this.ButtonTeacherBase_Click);
      this.errorProvider1.SetIconAlignment(this.buttonBase, (ErrorIconAlignment)componentResourceManager.GetObject("buttonBase.IconAlignment"));
      componentResourceManager.ApplyResources(this.buttonBase, "buttonBase");
      this.buttonBase.Name = "buttonBase";
      this.buttonBase.UseVisualStyleBackColor = true;
      this.buttonBase.Click += new EventHandler(this.ButtonBase_Click);
      this.studentNameTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "StudentName", true));
      this.errorProvider1.SetIconAlignment(this.studentNameTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("studentNameTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.studentNameTextBox, "studentNameTextBox");
      this.studentNameTextBox.Name = "studentNameTextBox";
      this.studentNameTextBox.TextChanged += new EventHandler(this.SetState);
      this.studentNameTextBox.Validated += new EventHandler(this.RootPathTextBox_Validated);
      this.smileADSBindingSource.DataSource = typeof(SmileAds);
      this.studentBaseTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "StudentBase", true));
      this.errorProvider1.SetIconAlignment(this.studentBaseTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("studentBaseTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.studentBaseTextBox, "studentBaseTextBox");
      this.studentBaseTextBox.Name = "studentBaseTextBox";
      this.studentBaseTextBox.TextChanged += new EventHandler(this.SetState);
      this.studentBaseTextBox.Validated += new EventHandler(this.BaseTextBox1_Validated);
      this.teacherNameTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "TeacherName", true));
      this.errorProvider1.SetIconAlignment(this.teacherNameTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("teacherNameTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.teacherNameTextBox, "teacherNameTextBox");
      this.teacherNameTextBox.Name = "teacherNameTextBox";
      this.teacherNameTextBox.TextChanged += new EventHandler(this.SetState);
      this.teacherNameTextBox.Validated += new EventHandler(this.RootPathTextBox_Validated);
      this.teacherBaseTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "TeacherBase", true));
      this.errorProvider1.SetIconAlignment(this.teacherBaseTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("teacherBaseTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.teacherBaseTextBox, "teacherBaseTextBox");
      this.teacherBaseTextBox.Name = "teacherBaseTextBox";
      this.teacherBaseTextBox.TextChanged += new EventHandler(this.SetState);
      this.teacherBaseTextBox.Validated += new EventHandler(this.BaseTextBox1_Validated);
      this.baseNameTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "BaseName", true));
      this.errorProvider1.SetIconAlignment(this.baseNameTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("baseNameTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.baseNameTextBox, "baseNameTextBox");
      this.baseNameTextBox.Name = "baseNameTextBox";
      this.baseNameTextBox.TextChanged += new EventHandler(this.SetState);
      this.baseNameTextBox.Validated += new EventHandler(this.RootPathTextBox_Validated);
      this.baseTextBox1.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "Base", true));
      this.errorProvider1.SetIconAlignment(this.baseTextBox1, (ErrorIconAlignment)componentResourceManager.GetObject("baseTextBox1.IconAlignment"));
      componentResourceManager.ApplyResources(this.baseTextBox1, "baseTextBox1");
      this.baseTextBox1.Name = "baseTextBox1";
      this.baseTextBox1.TextChanged += new EventHandler(this.SetState);
      this.baseTextBox1.Validated += new EventHandler(this.BaseTextBox1_Validated);
      this.errorProvider1.SetIconAlignment(this.panel3, (ErrorIconAlignment)componentResourceManager.GetObject("panel3.IconAlignment"));
      componentResourceManager.ApplyResources(this.panel3, "panel3");
      this.panel3.Name = "panel3";
      this.tabPageADGroupsAndUser.Controls.Add(this.label2);
      this.tabPageADGroupsAndUser.Controls.Add(studentsLabel);
      this.tabPageADGroupsAndUser.Controls.Add(this.studentsTextBox);
      this.tabPageADGroupsAndUser.Controls.Add(this.userAdminsTextBox);
      this.tabPageADGroupsAndUser.Controls.Add(this.teachersTextBox);
      this.tabPageADGroupsAndUser.Controls.Add(this.adminsTextBox);
      this.tabPageADGroupsAndUser.Controls.Add(userAdminsLabel);
      this.tabPageADGroupsAndUser.Controls.Add(teachersLabel);
      this.tabPageADGroupsAndUser.Controls.Add(adminsLabel);
      if (!FormInstall.OnMono)
      {
        this.errorProvider1.SetIconAlignment(this.tabPageADGroupsAndUser, (ErrorIconAlignment)componentResourceManager.GetObject("tabPageADGroupsAndUser.IconAlignment"));
      }
      componentResourceManager.ApplyResources(this.tabPageADGroupsAndUser, "tabPageADGroupsAndUser");
      this.tabPageADGroupsAndUser.Name = "tabPageADGroupsAndUser";
      this.tabPageADGroupsAndUser.UseVisualStyleBackColor = true;
      this.errorProvider1.SetIconAlignment(this.label2, (ErrorIconAlignment)componentResourceManager.GetObject("label2.IconAlignment"));
      componentResourceManager.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      this.studentsTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "Students", true));
      this.errorProvider1.SetIconAlignment(this.studentsTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("studentsTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.studentsTextBox, "studentsTextBox");
      this.studentsTextBox.Name = "studentsTextBox";
      this.studentsTextBox.TextChanged += new EventHandler(this.SetState);
      this.studentsTextBox.Validated += new EventHandler(this.AdminsTextBox_Validated);
      this.userAdminsTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "UserAdmins", true));
      this.errorProvider1.SetIconAlignment(this.userAdminsTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("userAdminsTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.userAdminsTextBox, "userAdminsTextBox");
      this.userAdminsTextBox.Name = "userAdminsTextBox";
      this.userAdminsTextBox.TextChanged += new EventHandler(this.SetState);
      this.userAdminsTextBox.Validated += new EventHandler(this.AdminsTextBox_Validated);
      this.teachersTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "Teachers", true));
      this.errorProvider1.SetIconAlignment(this.teachersTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("teachersTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.teachersTextBox, "teachersTextBox");
      this.teachersTextBox.Name = "teachersTextBox";
      this.teachersTextBox.TextChanged += new EventHandler(this.SetState);
      this.teachersTextBox.Validated += new EventHandler(this.AdminsTextBox_Validated);
      this.adminsTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "Admins", true));
      this.errorProvider1.SetIconAlignment(this.adminsTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("adminsTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.adminsTextBox, "adminsTextBox");
      this.adminsTextBox.Name = "adminsTextBox";
      this.adminsTextBox.TextChanged += new EventHandler(this.SetState);
      this.adminsTextBox.Validated += new EventHandler(this.AdminsTextBox_Validated);
      this.tabPageADPathes.Controls.Add(this.label1);
      this.tabPageADPathes.Controls.Add(rootPathLabel);
      this.tabPageADPathes.Controls.Add(this.panel1);
      this.tabPageADPathes.Controls.Add(this.rootPathTextBox);
      this.tabPageADPathes.Controls.Add(this.orgaUnitCoursesTextBox);
      this.tabPageADPathes.Controls.Add(this.orgaUnitClassesTextBox);
      this.tabPageADPathes.Controls.Add(this.orgaUnitStudentTextBox);
      this.tabPageADPathes.Controls.Add(this.orgaUnitTeacherTextBox);
      this.tabPageADPathes.Controls.Add(this.domainTextBox);
      this.tabPageADPathes.Controls.Add(this.orgaUnitCoursesLabel);
      this.tabPageADPathes.Controls.Add(this.orgaUnitClassesLabel);
      this.tabPageADPathes.Controls.Add(this.orgaUnitStudentLabel);
      this.tabPageADPathes.Controls.Add(this.orgaUnitTeacherLabel);
      this.tabPageADPathes.Controls.Add(domainLabel);
      if (!FormInstall.OnMono)
      {
        this.errorProvider1.SetIconAlignment(this.tabPageADPathes, (ErrorIconAlignment)componentResourceManager.GetObject("tabPageADPathes.IconAlignment"));
      }
      componentResourceManager.ApplyResources(this.tabPageADPathes, "tabPageADPathes");
      this.tabPageADPathes.Name = "tabPageADPathes";
      this.tabPageADPathes.UseVisualStyleBackColor = true;
      this.errorProvider1.SetIconAlignment(this.label1, (ErrorIconAlignment)componentResourceManager.GetObject("label1.IconAlignment"));
      componentResourceManager.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.errorProvider1.SetIconAlignment(this.panel1, (ErrorIconAlignment)componentResourceManager.GetObject("panel1.IconAlignment"));
      componentResourceManager.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      this.rootPathTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "RootPath", true));
      this.errorProvider1.SetIconAlignment(this.rootPathTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("rootPathTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.rootPathTextBox, "rootPathTextBox");
      this.rootPathTextBox.Name = "rootPathTextBox";
      this.rootPathTextBox.TextChanged += new EventHandler(this.SetState);
      this.rootPathTextBox.Validated += new EventHandler(this.RootPathTextBox_Validated);
      this.orgaUnitCoursesTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "OuCourses", true));
      this.errorProvider1.SetIconAlignment(this.orgaUnitCoursesTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitCoursesTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.orgaUnitCoursesTextBox, "orgaUnitCoursesTextBox");
      this.orgaUnitCoursesTextBox.Name = "orgaUnitCoursesTextBox";
      this.orgaUnitCoursesTextBox.TextChanged += new EventHandler(this.SetState);
      this.orgaUnitClassesTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "OuClasses", true));
      this.errorProvider1.SetIconAlignment(this.orgaUnitClassesTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitClassesTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.orgaUnitClassesTextBox, "orgaUnitClassesTextBox");
      this.orgaUnitClassesTextBox.Name = "orgaUnitClassesTextBox";
      this.orgaUnitClassesTextBox.TextChanged += new EventHandler(this.SetState);
      this.orgaUnitStudentTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "OuStudent", true));
      this.errorProvider1.SetIconAlignment(this.orgaUnitStudentTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitStudentTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.orgaUnitStudentTextBox, "orgaUnitStudentTextBox");
      this.orgaUnitStudentTextBox.Name = "orgaUnitStudentTextBox";
      this.orgaUnitStudentTextBox.TextChanged += new EventHandler(this.SetState);
      this.orgaUnitTeacherTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "OuTeacher", true));
      this.errorProvider1.SetIconAlignment(this.orgaUnitTeacherTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("orgaUnitTeacherTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.orgaUnitTeacherTextBox, "orgaUnitTeacherTextBox");
      this.orgaUnitTeacherTextBox.Name = "orgaUnitTeacherTextBox";
      this.orgaUnitTeacherTextBox.TextChanged += new EventHandler(this.SetState);
      this.domainTextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "Domain", true));
      this.errorProvider1.SetIconAlignment(this.domainTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("domainTextBox.IconAlignment"));
      componentResourceManager.ApplyResources(this.domainTextBox, "domainTextBox");
      this.domainTextBox.Name = "domainTextBox";
      this.domainTextBox.TextChanged += new EventHandler(this.SetState);
      this.domainTextBox.Validated += new EventHandler(this.DomainTextBox_Validated);
      this.tabPageKindOfInstallation.Controls.Add(this.label4);
      this.tabPageKindOfInstallation.Controls.Add(this.radioButtonOldInstall);
      this.tabPageKindOfInstallation.Controls.Add(this.radioButtonNewInstall);
      this.tabPageKindOfInstallation.Controls.Add(this.baseTextBox);
      this.tabPageKindOfInstallation.Controls.Add(this.buttonChoseExistingBaseDir);
      if (!FormInstall.OnMono)
      {
        this.errorProvider1.SetIconAlignment(this.tabPageKindOfInstallation, (ErrorIconAlignment)componentResourceManager.GetObject("tabPageKindOfInstallation.IconAlignment"));
      }
      componentResourceManager.ApplyResources(this.tabPageKindOfInstallation, "tabPageKindOfInstallation");
      this.tabPageKindOfInstallation.Name = "tabPageKindOfInstallation";
      this.tabPageKindOfInstallation.UseVisualStyleBackColor = true;
      this.errorProvider1.SetIconAlignment(this.label4, (ErrorIconAlignment)componentResourceManager.GetObject("label4.IconAlignment"));
      componentResourceManager.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      componentResourceManager.ApplyResources(this.radioButtonOldInstall, "radioButtonOldInstall");
      this.errorProvider1.SetIconAlignment(this.radioButtonOldInstall, (ErrorIconAlignment)componentResourceManager.GetObject("radioButtonOldInstall.IconAlignment"));
      this.radioButtonOldInstall.Name = "radioButtonOldInstall";
      this.radioButtonOldInstall.UseVisualStyleBackColor = true;
      this.radioButtonOldInstall.Click += new EventHandler(this.RadioButtonOldInstall_Click);
      componentResourceManager.ApplyResources(this.radioButtonNewInstall, "radioButtonNewInstall");
      this.radioButtonNewInstall.Checked = true;
      this.errorProvider1.SetIconAlignment(this.radioButtonNewInstall, (ErrorIconAlignment)componentResourceManager.GetObject("radioButtonNewInstall.IconAlignment"));
      this.radioButtonNewInstall.Name = "radioButtonNewInstall";
      this.radioButtonNewInstall.TabStop = true;
      this.radioButtonNewInstall.UseVisualStyleBackColor = true;
      this.radioButtonNewInstall.Click += new EventHandler(this.RadioButtonNewInstall_Click);
      componentResourceManager.ApplyResources(this.baseTextBox, "baseTextBox");
      this.errorProvider1.SetIconAlignment(this.baseTextBox, (ErrorIconAlignment)componentResourceManager.GetObject("baseTextBox.IconAlignment"));
      this.baseTextBox.Name = "baseTextBox";
      this.baseTextBox.Validated += new EventHandler(this.BaseTextBox1_Validated);
      componentResourceManager.ApplyResources(this.buttonChoseExistingBaseDir, "buttonChoseExistingBaseDir");
      this.errorProvider1.SetIconAlignment(this.buttonChoseExistingBaseDir, (ErrorIconAlignment)componentResourceManager.GetObject("buttonChoseExistingBaseDir.IconAlignment"));
      this.buttonChoseExistingBaseDir.Name = "buttonChoseExistingBaseDir";
      this.buttonChoseExistingBaseDir.UseVisualStyleBackColor = true;
      this.buttonChoseExistingBaseDir.Click += new EventHandler(this.ButtonChoseExistingBaseDir_Click);
      this.tabControlInstall.Controls.Add(this.tabPageInformation);
      this.tabControlInstall.Controls.Add(this.tabPageKindOfInstallation);
      this.tabControlInstall.Controls.Add(this.tabPageADPathes);
      this.tabControlInstall.Controls.Add(this.tabPageADGroupsAndUser);
      this.tabControlInstall.Controls.Add(this.tabPageFileSystemPathes);
      this.tabControlInstall.Controls.Add(this.tabPageInstall);
      this.errorProvider1.SetIconAlignment(this.tabControlInstall, (ErrorIconAlignment)componentResourceManager.GetObject("tabControlInstall.IconAlignment"));
      componentResourceManager.ApplyResources(this.tabControlInstall, "tabControlInstall");
      this.tabControlInstall.Name = "tabControlInstall";
      this.tabControlInstall.SelectedIndex = 0;
      this.tabControlInstall.SelectedIndexChanged += new EventHandler(this.TabControlInstall_SelectedIndexChanged);
      this.tabPageInformation.Controls.Add(this.checkBoxKindOfInstallation);
      this.tabPageInformation.Controls.Add(this.panelNotInstalled);
      this.tabPageInformation.Controls.Add(this.panelAlreadyInstalled);
      if (!FormInstall.OnMono)
      {
        this.errorProvider1.SetIconAlignment(this.tabPageInformation, (ErrorIconAlignment)componentResourceManager.GetObject("tabPageInformation.IconAlignment"));
      }
      componentResourceManager.ApplyResources(this.tabPageInformation, "tabPageInformation");
      this.tabPageInformation.Name = "tabPageInformation";
      this.tabPageInformation.UseVisualStyleBackColor = true;
      componentResourceManager.ApplyResources(this.checkBoxKindOfInstallation, "checkBoxKindOfInstallation");
      this.errorProvider1.SetIconAlignment(this.checkBoxKindOfInstallation, (ErrorIconAlignment)componentResourceManager.GetObject("checkBoxKindOfInstallation.IconAlignment"));
      this.checkBoxKindOfInstallation.Name = "checkBoxKindOfInstallation";
      this.checkBoxKindOfInstallation.UseVisualStyleBackColor = true;
      this.checkBoxKindOfInstallation.CheckedChanged += new EventHandler(this.CheckBoxKindOfInstallation_CheckedChanged);
      this.panelNotInstalled.Controls.Add(this.labelNotInstalled);
      this.errorProvider1.SetIconAlignment(this.panelNotInstalled, (ErrorIconAlignment)componentResourceManager.GetObject("panelNotInstalled.IconAlignment"));
      componentResourceManager.ApplyResources(this.panelNotInstalled, "panelNotInstalled");
      this.panelNotInstalled.Name = "panelNotInstalled";
      componentResourceManager.ApplyResources(this.labelNotInstalled, "labelNotInstalled");
      this.errorProvider1.SetIconAlignment(this.labelNotInstalled, (ErrorIconAlignment)componentResourceManager.GetObject("labelNotInstalled.IconAlignment"));
      this.labelNotInstalled.Name = "labelNotInstalled";
      this.panelAlreadyInstalled.Controls.Add(this.labelAlreadyInstalled);
      this.errorProvider1.SetIconAlignment(this.panelAlreadyInstalled, (ErrorIconAlignment)componentResourceManager.GetObject("panelAlreadyInstalled.IconAlignment"));
      componentResourceManager.ApplyResources(this.panelAlreadyInstalled, "panelAlreadyInstalled");
      this.panelAlreadyInstalled.Name = "panelAlreadyInstalled";
      this.errorProvider1.SetIconAlignment(this.labelAlreadyInstalled, (ErrorIconAlignment)componentResourceManager.GetObject("labelAlreadyInstalled.IconAlignment"));
      componentResourceManager.ApplyResources(this.labelAlreadyInstalled, "labelAlreadyInstalled");
      this.labelAlreadyInstalled.Name = "labelAlreadyInstalled";
      this.tabPageInstall.Controls.Add(this.label9);
      this.tabPageInstall.Controls.Add(this.label8);
      this.tabPageInstall.Controls.Add(this.buttonBaseSimple);
      this.tabPageInstall.Controls.Add(this.baseSimpletextBox);
      this.tabPageInstall.Controls.Add(label7);
      this.tabPageInstall.Controls.Add(this.domainSimpletextBox);
      this.tabPageInstall.Controls.Add(label6);
      this.tabPageInstall.Controls.Add(this.label5);
      if (!FormInstall.OnMono)
      {
        this.errorProvider1.SetIconAlignment(this.tabPageInstall, (ErrorIconAlignment)componentResourceManager.GetObject("tabPageInstall.IconAlignment"));
      }
      componentResourceManager.ApplyResources(this.tabPageInstall, "tabPageInstall");
      this.tabPageInstall.Name = "tabPageInstall";
      this.tabPageInstall.UseVisualStyleBackColor = true;
      this.errorProvider1.SetIconAlignment(this.label9, (ErrorIconAlignment)componentResourceManager.GetObject("label9.IconAlignment"));
      componentResourceManager.ApplyResources(this.label9, "label9");
      this.label9.Name = "label9";
      this.errorProvider1.SetIconAlignment(this.label8, (ErrorIconAlignment)componentResourceManager.GetObject("label8.IconAlignment"));
      componentResourceManager.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      this.errorProvider1.SetIconAlignment(this.buttonBaseSimple, (ErrorIconAlignment)componentResourceManager.GetObject("buttonBaseSimple.IconAlignment"));
      componentResourceManager.ApplyResources(this.buttonBaseSimple, "buttonBaseSimple");
      this.buttonBaseSimple.Name = "buttonBaseSimple";
      this.buttonBaseSimple.UseVisualStyleBackColor = true;
      this.buttonBaseSimple.Click += new EventHandler(this.ButtonBaseSimple_Click);
      this.baseSimpletextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "Base", true));
      componentResourceManager.ApplyResources(this.baseSimpletextBox, "baseSimpletextBox");
      this.errorProvider1.SetIconAlignment(this.baseSimpletextBox, (ErrorIconAlignment)componentResourceManager.GetObject("baseSimpletextBox.IconAlignment"));
      this.baseSimpletextBox.Name = "baseSimpletextBox";
      this.baseSimpletextBox.TextChanged += new EventHandler(this.SetState);
      this.baseSimpletextBox.Validated += new EventHandler(this.BaseTextBox1_Validated);
      this.domainSimpletextBox.DataBindings.Add(new Binding("Text", this.smileADSBindingSource, "Domain", true));
      componentResourceManager.ApplyResources(this.domainSimpletextBox, "domainSimpletextBox");
      this.errorProvider1.SetIconAlignment(this.domainSimpletextBox, (ErrorIconAlignment)componentResourceManager.GetObject("domainSimpletextBox.IconAlignment"));
      this.domainSimpletextBox.Name = "domainSimpletextBox";
      this.domainSimpletextBox.Validated += new EventHandler(this.DomainTextBox_Validated);
      this.errorProvider1.SetIconAlignment(this.label5, (ErrorIconAlignment)componentResourceManager.GetObject("label5.IconAlignment"));
      componentResourceManager.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      this.errorProvider1.SetIconAlignment(this.statusStrip1, (ErrorIconAlignment)componentResourceManager.GetObject("statusStrip1.IconAlignment"));
      this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2 });
      componentResourceManager.ApplyResources(this.statusStrip1, "statusStrip1");
      this.statusStrip1.Name = "statusStrip1";
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      componentResourceManager.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
      this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
      componentResourceManager.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
      componentResourceManager.ApplyResources(this, "$this");
      base.AutoScaleMode = AutoScaleMode.Font;
      base.Controls.Add(this.statusStrip1);
      base.Controls.Add(this.panel4);
      base.Controls.Add(this.tabControlInstall);
      base.Controls.Add(this.buttonInstall);
      base.Controls.Add(this.buttonCancel);
      base.Controls.Add(this.buttonForward);
      base.Controls.Add(this.buttonBack);
      base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      base.Name = "FormInstall";
      base.Activated += new EventHandler(this.FormInstall_Activated);
      ((ISupportInitialize)this.errorProvider1).EndInit();
      this.panel4.ResumeLayout(false);
      ((ISupportInitialize)this.pictureBox1).EndInit();
      this.tabPageFileSystemPathes.ResumeLayout(false);
      this.tabPageFileSystemPathes.PerformLayout();
      ((ISupportInitialize)this.smileADSBindingSource).EndInit();
      this.tabPageADGroupsAndUser.ResumeLayout(false);
      this.tabPageADGroupsAndUser.PerformLayout();
      this.tabPageADPathes.ResumeLayout(false);
      this.tabPageADPathes.PerformLayout();
      this.tabPageKindOfInstallation.ResumeLayout(false);
      this.tabPageKindOfInstallation.PerformLayout();
      this.tabControlInstall.ResumeLayout(false);
      this.tabPageInformation.ResumeLayout(false);
      this.tabPageInformation.PerformLayout();
      this.panelNotInstalled.ResumeLayout(false);
      this.panelAlreadyInstalled.ResumeLayout(false);
      this.tabPageInstall.ResumeLayout(false);
      this.tabPageInstall.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      base.ResumeLayout(false);
      base.PerformLayout();
    }
  }
}
