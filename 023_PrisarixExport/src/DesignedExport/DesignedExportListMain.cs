/*
 * Bridges the export list window to DesignedExportMain. The constructor stores the given
 * DesignedExportMain and resolves an IDialogService from the Prism container.
 * ShowDesignedExportView hands the chosen DesignedExportRoot straight to
 * DesignedExportMain.ShowSetting.
 */
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Export.DesignedExport {
	public class DesignedExportListMain:NotifyBase {
		/// <summary>
		/// 具体的設定エクスポートメイン
		/// </summary>
		public DesignedExportMain DesignedExportMain {
			get;
		}

		public IDialogService DialogService { get; set; }

		public DesignedExportListMain( DesignedExportMain designedExportMain) {
			DesignedExportMain = designedExportMain;
			// Resolved once here; the list view reads DialogService.WindowGuid from it as its
			// window Tag.
			DialogService = DryIoc.Resolver.Resolve<IDialogService>(ContainerLocator.Container);
		}

		/// <summary>
		/// 具体的設定の表示
		/// </summary>
		/// <param name="designedExportRoot"></param>
		public void ShowDesignedExportView(DesignedExportRoot designedExportRoot) {
			DesignedExportMain.ShowSetting(designedExportRoot);
		}

		/// <summary>
		/// 画面が閉じているとき
		/// </summary>
		public void Closing() {

		}
	}
}
