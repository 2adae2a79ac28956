/*
 * Lets the user create a print template by copying an existing template file of the same kind. The
 * constructor stores the kind, and the Load handler sets the title and calls LoadModel, which
 * makes sure the TDPrint folder and its per-kind subfolder exist and lists the subfolder's file
 * names in the combo box. btnOK_Click validates both inputs, finds the base file in the same
 * subfolder, copies it under the new name and sets DialogResult to OK, leaving the trimmed name in
 * NewModel for the caller. Exceptions are logged rather than rethrown.
 */
using MILELOR.Utility;
using System;
using System.IO;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmNewTemplate : FormBase
    {
        /// <summary>
        /// 预览模式
        /// </summary>
        private ModelType ModelType { get; set; } = ModelType.Desk;
        /// <summary>
        /// 新建模板名称
        /// </summary>
        public string NewModel { get; set; }

        /// <summary>
        /// 新建模板
        /// </summary>
        /// <param name="modelType">预览类型</param>
        public FrmNewTemplate(ModelType modelType)
        {
            this.InitializeComponent();
            // Set after InitializeComponent and before the Load event fires, so the Load handler
            // sees the caller's kind.
            this.ModelType = modelType;           
        }
        /// <summary>
        /// 加载窗体
        /// </summary>
        private void FrmNewTemplate_Load(object sender, EventArgs e)
        {
            try
            {
                switch (this.ModelType)
                {
                    case ModelType.Desk:
                        this.Text = lblTitle.Text = "新建台单模板";
                        this.LoadModel(this.ModelType);
                        break;
                    case ModelType.Pay:
                        this.Text = lblTitle.Text = "新建结账单模板";
                        this.LoadModel(this.ModelType);
                        break;
                    case ModelType.PrePay:
                    // Any value other than Desk or Pay gets the PrePay title. LoadModel's own
                    // switch, however, keeps "DeskModel" for values it does not list.
                    default:
                        this.Text = lblTitle.Text = "新建预结账单模板";
                        this.LoadModel(this.ModelType);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 加载模板
        /// </summary>
        private void LoadModel(ModelType modelType)
        {
            try
            {
                string dirName = Path.Combine(Application.StartupPath, "TDPrint");
                // The archive is used only when the folder itself is missing. An existing but
                // empty folder is never refilled from it.
                if (!Directory.Exists(dirName))
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, "TDPrint.zip")))
                    {
                        // Whatever the archive produces, the per-kind subfolder is created below
                        // if it is still absent. Directory.CreateDirectory also creates any
                        // missing parent folders.
                        this.ZipMold();
                    }
                    else
                    {
                        Directory.CreateDirectory(dirName);
                    }
                }
                string typeString = "DeskModel";
                switch (modelType)
                {
                    case ModelType.Desk:
                        typeString = "DeskModel";
                        break;
                    case ModelType.Pay:
                        typeString = "PayModel";
                        break;
                    case ModelType.PrePay:
                        typeString = "PrePayModel";
                        break;
                }
                string modelDirName = Path.Combine(dirName, typeString);
                if (!Directory.Exists(modelDirName))
                    Directory.CreateDirectory(modelDirName);

                // Cleared first so a repeated load does not duplicate entries.
                cmbBaseModel.Items.Clear();//加载模板名称
                string defaultModel = "default80mm";//默认模板

                string[] arr = Directory.GetFiles(modelDirName);
                foreach (string path in arr)
                {
                    // Entries drop the extension, so "default80mm" stands for a file such as
                    // default80mm plus any extension. btnOK_Click maps the name back to the file.
                    string name = Path.GetFileNameWithoutExtension(path);
                    cmbBaseModel.Items.Add(name);
                }
                if (cmbBaseModel.Items.Count > 0)
                {
                    // Because the list is drop-down only, this selects an entry only when one
                    // named default80mm is present. Otherwise the box may stay empty, and OK then
                    // asks for a base template.
                    cmbBaseModel.Text = defaultModel;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 解压模板
        /// </summary>
        private void ZipMold()
        {
            string dirName = Application.StartupPath;
            try
            {
                //模板
                Zip.UnZip(Path.Combine(dirName, "TDPrint.zip"), dirName, dirName, "zip", "");              
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 新建模板
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimming means whitespace-only input becomes "" and is rejected below.
            var baseModel = string.IsNullOrEmpty(cmbBaseModel.Text) ? "" : cmbBaseModel.Text.Trim();//基础模板
            // NewModel is assigned before validation, so after a failed attempt it still holds the
            // rejected or empty value.
            this.NewModel= string.IsNullOrEmpty(txtNewModel.Text) ? "" : txtNewModel.Text.Trim();//模板名称
            if (baseModel == "")
            {
                MessageBoxEx.Show("请选择基础模板");
                return;
            }
            if (NewModel == "")
            {
                MessageBoxEx.Show("请输入模板名称");
                return;
            }
            string dirName = Path.Combine(Application.StartupPath, "TDPrint");
            try
            {
                if (!Directory.Exists(dirName))
                {
                    Directory.CreateDirectory(dirName);
                }
                string typeString = "DeskModel";
                switch (this.ModelType)
                {
                    case ModelType.Desk:
                        typeString = "DeskModel";
                        break;
                    case ModelType.Pay:
                        typeString = "PayModel";
                        break;
                    case ModelType.PrePay:
                        typeString = "PrePayModel";
                        break;
                }
                string modelDirName = Path.Combine(dirName, typeString);
                if (!Directory.Exists(modelDirName))
                    Directory.CreateDirectory(modelDirName);
                // This starts as the bare name, for a file with no extension. The loop then
                // switches it to any file whose name without extension matches, so the listed name
                // is resolved to its real file.
                string oldModelName = Path.Combine(modelDirName, baseModel);
                foreach (string path in Directory.GetFiles(modelDirName))
                    if (Path.GetFileNameWithoutExtension(path) == baseModel) oldModelName = path;
                if (!File.Exists(oldModelName))
                {
                    MessageBoxEx.Show("基础模板;【" + baseModel + "】不存在,新建失败");
                    return;
                }
                // The copy gets the entered name exactly as typed. No extension is taken from the
                // base file, and the duplicate check compares this same path.
                string newModelName = Path.Combine(modelDirName, NewModel);
                if (File.Exists(newModelName))
                {
                    MessageBoxEx.Show("模板名已存在，新建失败");
                    txtNewModel.Focus();
                    return;
                }
                // Runs only after both checks pass. File.Copy without overwrite throws if the
                // target appears meanwhile, and the catch below reports that.
                File.Copy(oldModelName, newModelName);
                // When the form is shown with ShowDialog, setting this closes it and returns OK to
                // the caller.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any IO failure is logged and shown, and the dialog stays open.
                Log.WriteLog(this.GetType(), ex);
                // Any IO failure is shown to the user and the dialog stays open.
                MessageBoxEx.Show("新建模板失败：" + ex.Message);
            }
        }
    }
}
