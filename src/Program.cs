/*
 * Entry point: registers the services from a data file beside the executable, then opens a form
 * hosting the fund-management page. Registration comes first so that later lookups through
 * GContext find their services.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.LogicServiceOP;

namespace O.Menu.Manage.FundManage
{
    /// <summary>
    /// 启动:登记服务,在主窗口中承载资金补仓菜单页
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The data file is resolved against the application directory, not the working
            // directory.
            Register(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backoffice.xml"));
            Application.EnableVisualStyles();
            // 同步执行的补仓与回退不捕获服务端的拒绝,由这里提示给用户
            Application.ThreadException += (s, e) => OMsgBoxUtility.ShowException(null, e.Exception);
            Application.Run(CreateMainWindow());
        }

        /// <summary>
        /// 登记日志、会话、客户端缓存与服务调用(会话、缓存与服务都在后台服务替身及其数据文件上)
        /// </summary>
        public static void Register(string dataFile)
        {
            BackOfficeServer server = new BackOfficeServer(dataFile);
            GContext.Set<ILogManager>(new LogManager());
            GContext.Set<IAppSession>(server);
            GContext.Set<IClientCacheReader>(server);
            // Without an explicit type argument these two register under their concrete classes,
            // so they must be fetched as LSController and LSControllerOP.
            GContext.Set(new LSController(server));
            GContext.Set(new LSControllerOP(server));
        }

        /// <summary>
        /// 主窗口:标题取菜单页的 Text,F5 刷新菜单页
        /// </summary>
        public static Form CreateMainWindow()
        {
            FundManageView page = new FundManageView { Dock = DockStyle.Fill };
            // KeyPreview lets the form see F5 before the focused child control does.
            Form main = new Form { Text = page.Text, ClientSize = new Size(960, 600), KeyPreview = true };
            main.Controls.Add(page);
            main.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F5) page.RefreshData();
            };
            return main;
        }
    }
}
