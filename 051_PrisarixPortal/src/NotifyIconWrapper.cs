/*
 * Windows Forms tray icon whose context menu drives a PostgresHelper. The helper constructor
 * stores the helper, builds the menu, wires the click handlers and starts the server at once. A
 * background worker then waits on a named event tied to this process id, and when that event is
 * set the worker's completion stops the server and shuts the application down. The IContainer
 * constructor only builds the menu and icon, with no helper and no click handlers. Opening the
 * window creates a modal MainWindow that shares the same helper.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace Prisarix.Portal
{
    public class NotifyIconWrapper : Component
    {
        private IContainer components;

        private NotifyIcon notifyIcon1;

        private ContextMenuStrip contextMenuStrip1;

        private ToolStripMenuItem toolStripMenuItem_Exit;

        private ToolStripMenuItem toolStripMenuItem_PostgresqlStart;

        private ToolStripMenuItem toolStripMenuItem_StartPrisarix;

        private ToolStripMenuItem toolStripMenuItem_OpenWindow;
        private ToolStripMenuItem toolStripMenuItem_PostgresqlReStart;
        private ToolStripMenuItem toolStripMenuItem_PostgresqlClose;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem_Help;
        public PostgresHelper PsgsHelper { get; set; }

        /// <summary>
        /// This constructor only registers the component with the container for disposal and builds
        /// the UI; the menu items stay unwired and PsgsHelper stays null.
        /// </summary>
        public NotifyIconWrapper(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        public NotifyIconWrapper(PostgresHelper p)
        {
            // The helper must be assigned first, because SetEvent's handlers and the StartPostgres
            // call below use it.
            this.PsgsHelper = p;

            this.InitializeComponent();

            this.SetEvent();

            StartPostgres();

            // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised on the calling
            // thread's synchronization context when one exists, which is where CloseApplication
            // then runs.
            BackgroundWorker evtBgWorker = new BackgroundWorker();
            evtBgWorker.DoWork += new DoWorkEventHandler(evtBgWorker_DoWork);
            evtBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(evtBgWorker_RunWorkerCompleted);
            evtBgWorker.RunWorkerAsync();

        }

        private void SetEvent()
        {
            this.toolStripMenuItem_OpenWindow.Click += new EventHandler(this.ToolStripMenuItem_OpenWindow_Click);
            this.toolStripMenuItem_PostgresqlStart.Click += new EventHandler(this.ToolStripMenuItem_PostgresqlStart_Click);
            this.toolStripMenuItem_PostgresqlReStart.Click += new EventHandler(this.ToolStripMenuItem_PostgresqlReStart_Click);
            this.toolStripMenuItem_PostgresqlClose.Click += new EventHandler(this.ToolStripMenuItem_PostgresqlClose_Click);
            this.toolStripMenuItem_StartPrisarix.Click += new EventHandler(this.ToolStripMenuItem_StartPrisarix_Click);
            this.toolStripMenuItem_Help.Click += new EventHandler(this.ToolStripMenuItem_Help_Click);
            this.toolStripMenuItem_Exit.Click += new EventHandler(this.ToolStripMenuItem_Exit_Click);
        }

        /// <summary>
        /// Looks among processes sharing this process name for one with a different id that passes
        /// the path check, returns the first match, or returns null when none does.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processesByName = Process.GetProcessesByName(current.ProcessName);
            foreach (Process process in processesByName)
            {
                if (process.Id != current.Id && (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == current.MainModule.FileName))
                {
                    return process;
                }
            }
            return null;
        }

        private void ContextMenuStrip1_Opened(object sender, EventArgs e)
        {
        }

        private void ToolStripMenuItem_OpenWindow_Click(object sender, EventArgs e)
        {
            OpenSettingWindow();
        }

        /// <summary>
        /// Each call builds a new MainWindow that shares this helper. ShowDialog blocks until the
        /// window closes, and any failure is shown as a message instead of being thrown.
        /// </summary>
        private void OpenSettingWindow()
        {
            try
            {
                MainWindow w = new MainWindow();
                w.PsgsHelper = PsgsHelper;
                w.ShowDialog();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format("表示できませんでした。{0}", ex.Message));
            }
        }

        private void ToolStripMenuItem_StartPrisarix_Click(object sender, EventArgs e)
        {
            // Every process name and id is written to console output before the check.
            var ps = Process.GetProcesses();
            foreach (Process p in ps)
            {
                System.Console.WriteLine("Process: {0} ID: {1}", p.ProcessName, p.Id);
            }

            // Process names have no extension, so an already-running "Prisarix" process stops a
            // second launch.
            int i = ps.Where(x => x.ProcessName == "Prisarix").Count();
            if (0 < i)
            {
                return;
            }
            // TrimEnd keeps the separator from doubling; a base directory of "C:\App\" becomes
            // "C:\App" and then "C:\App\Prisarix.exe".
            string work = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
            Process.Start(work + "\\Prisarix.exe");
        }

        private void ToolStripMenuItem_PostgresqlStart_Click(object sender, EventArgs e)
        {
            StartPostgres();
        }
        private void StartPostgres()
        {
            PsgsHelper.StartPostgres();
        }
        private void ToolStripMenuItem_PostgresqlReStart_Click(object sender, EventArgs e)
        {
            // Restart closes with true and then starts again through the same path as the menu's
            // start item.
            PsgsHelper.ClosePostgres(true);
            StartPostgres();
        }

        private void ToolStripMenuItem_PostgresqlClose_Click(object sender, EventArgs e)
        {
            PsgsHelper.ClosePostgres(true);
        }

        private void ToolStripMenuItem_Help_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo("https://vendor.example/customer/help/portal/") { UseShellExecute = true });
        }

        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            CloseApplication();
        }

        private void CloseApplication()
        {
            // The server is stopped before Shutdown so that it is closed while the application
            // still runs.
            PsgsHelper.ClosePostgres(false);
            System.Windows.Application.Current.Shutdown();
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            OpenSettingWindow();
        }

        private void evtBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The name joins a prefix and this process id; for example, id 4120 gives
            // "MyExitRequest4120", so a signal reaches only this process.
            string eventName = "MyExitRequest" + Process.GetCurrentProcess().Id.ToString();

            // Creates the named event or opens an existing one, manual-reset and initially unset.
            // WaitOne blocks the worker thread until something sets the event, and then
            // RunWorkerCompleted closes the application.
            EventWaitHandle eventHandle = new EventWaitHandle(false, EventResetMode.ManualReset, eventName);
            eventHandle.WaitOne();
        }
        private void evtBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.CloseApplication();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the context menu and tray icon, since both
            // were created with this.components, and that removes the icon from the tray.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu items in display order, batched between SuspendLayout and
        /// ResumeLayout(false). Only the icon's DoubleClick and the menu's Opened are wired here;
        /// item clicks come from SetEvent. Visible is true, so the icon shows as soon as this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(NotifyIconWrapper));
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolStripMenuItem_OpenWindow = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripMenuItem_PostgresqlStart = new ToolStripMenuItem();
            this.toolStripMenuItem_PostgresqlReStart = new ToolStripMenuItem();
            this.toolStripMenuItem_PostgresqlClose = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripMenuItem_StartPrisarix = new ToolStripMenuItem();
            this.toolStripMenuItem_Help = new ToolStripMenuItem();
            this.toolStripMenuItem_Exit = new ToolStripMenuItem();
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripMenuItem_OpenWindow,
                this.toolStripSeparator1,
                this.toolStripMenuItem_PostgresqlStart,
                this.toolStripMenuItem_PostgresqlReStart,
                this.toolStripMenuItem_PostgresqlClose,
                this.toolStripSeparator2,
                this.toolStripMenuItem_StartPrisarix,
                this.toolStripMenuItem_Help,
                this.toolStripMenuItem_Exit
            });
            this.contextMenuStrip1.Font = new System.Drawing.Font("Yu Gothic UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(268, 184);
            this.contextMenuStrip1.Text = "表示";
            this.contextMenuStrip1.Opened += ContextMenuStrip1_Opened;

            this.toolStripMenuItem_OpenWindow.Name = "toolStripMenuItem_OpenWindow";
            this.toolStripMenuItem_OpenWindow.Size = new System.Drawing.Size(267, 24);
            this.toolStripMenuItem_OpenWindow.Text = "確認・設定画面を開く";

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(264, 6);

            this.toolStripMenuItem_PostgresqlStart.Name = "toolStripMenuItem_PostgresqlStart";
            this.toolStripMenuItem_PostgresqlStart.Size = new System.Drawing.Size(267, 24);
            this.toolStripMenuItem_PostgresqlStart.Text = "データベースサーバーを起動する";

            this.toolStripMenuItem_PostgresqlReStart.Name = "toolStripMenuItem_PostgresqlReStart";
            this.toolStripMenuItem_PostgresqlReStart.Size = new System.Drawing.Size(267, 24);
            this.toolStripMenuItem_PostgresqlReStart.Text = "データベースサーバーを再起動する";

            this.toolStripMenuItem_PostgresqlClose.Name = "toolStripMenuItem_PostgresqlClose";
            this.toolStripMenuItem_PostgresqlClose.Size = new System.Drawing.Size(267, 24);
            this.toolStripMenuItem_PostgresqlClose.Text = "データベースサーバーを停止する";

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(264, 6);

            this.toolStripMenuItem_StartPrisarix.Image = (System.Drawing.Image)componentResourceManager.GetObject("toolStripMenuItem_StartPrisarix.Image");
            this.toolStripMenuItem_StartPrisarix.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuItem_StartPrisarix.Name = "toolStripMenuItem_StartPrisarix";
            this.toolStripMenuItem_StartPrisarix.Size = new System.Drawing.Size(267, 24);
            this.toolStripMenuItem_StartPrisarix.Text = "ガンジス顧客管理を起動する";

            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            this.toolStripMenuItem_Help.Size = new System.Drawing.Size(267, 24);
            this.toolStripMenuItem_Help.Text = "ヘルプ";

            this.toolStripMenuItem_Exit.Name = "toolStripMenuItem_Exit";
            this.toolStripMenuItem_Exit.Size = new System.Drawing.Size(267, 24);
            this.toolStripMenuItem_Exit.Text = "ガンジスポータルを終了する";

            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("notifyIcon1.Icon");
            this.notifyIcon1.Text = "ガンジスポータル";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += notifyIcon1_DoubleClick;

            this.contextMenuStrip1.ResumeLayout(false);
        }
    }
}
