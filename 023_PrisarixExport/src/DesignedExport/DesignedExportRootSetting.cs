/*
 * Defines the saved shape of designed export settings. DesignedExportRootSetting holds a version
 * number and the list of DesignedExportRoot entries. Each entry carries one export's name, order,
 * title, file name, header fields and output flags. Scalar properties store their values through
 * SetField inherited from NotifyBase, whereas HeaderFieldItemList is a plain auto-property that
 * bypasses it.
 */
using Prisarix.Core;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using System;
using System.Collections.Generic;

namespace Prisarix.Export.DesignedExport {
	/// <summary>
	/// 指定エクスポートルートのクラス
	/// </summary>
	public class DesignedExportRootSetting {
		/// <summary>
		/// データ取り込みのバージョン
		/// </summary>
		public int DesignedExportSettingVersion { get; set; }= 1;
		/// <summary>
		/// Starts as an empty list rather than null, so code that iterates it works before any
		/// entry is added.
		/// </summary>
		public List<DesignedExportRoot> DesignedExportSettingList { get; set; }=new List<DesignedExportRoot>();
	}
	/// <summary>
	/// 指定データ取り込みのルートのクラス
	/// </summary>
	public class DesignedExportRoot:NotifyBase,IDisposable {
		/// <summary>
		/// Backing fields start with defaults: strings are empty rather than null, ints are 0 and
		/// bools are false.
		/// </summary>
		private int _id;
		/// <summary>
		/// ユニークなID
		/// </summary>
		public int Id {
			get { return _id; }
			set { SetField(ref _id, value); }
		}
		private string _name="";
		/// <summary>
		/// 名前
		/// </summary>
		public string Name {
			get { return _name;}
			set { SetField(ref _name, value); }
		}

		private int _order;
		/// <summary>
		///　順番
		/// </summary>
		public int Order {
			get { return _order; }
			set { SetField(ref _order, value); }
		}
		private string _title="";
		/// <summary>
		/// タイトル
		/// </summary>
		public string Title {
			get { return _title; }
			set { SetField(ref _title, value); }
		}

		private string _description="";
		/// <summary>
		/// 説明
		/// </summary>
		public string Description {
			get { return _description; }
			set { SetField(ref _description, value); }
		}

		private string _fileName="";
		/// <summary>
		/// ファイル名
		/// </summary>
		public string FileName {
			get { return _fileName; }
			set { SetField(ref _fileName, value); }
		}
		/// <summary>
		/// ヘッダフィールドリスト
		/// </summary>
		public List<Utilities.HeaderFieldItem> HeaderFieldItemList {
			// Replacing this list does not go through SetField, unlike the other settings.
			get; set;
		} = new List<Utilities.HeaderFieldItem>();

		private bool _isEnabledHeader;
		/// <summary>
		/// ヘッダーが有効かどうか
		/// </summary>
		public bool IsEnabledHeader {
			get { return _isEnabledHeader; }
			set { SetField(ref _isEnabledHeader, value); }
		}

		private bool _isEnabledQuotation;
		/// <summary>
		/// 数値に括弧が有効かどうか
		/// </summary>
		public bool IsEnabledQuotation {
			get { return _isEnabledQuotation; }
			set { SetField(ref _isEnabledQuotation, value); }
		}
		private bool _isAvailableSameRow;
		/// <summary>
		/// 同じ行を挿入が有効かどうか
		/// </summary>
		public bool IsAvailableSameRow {
			get { return _isAvailableSameRow; }
			set { SetField(ref _isAvailableSameRow, value); }
		}

		/// <summary>
		/// Defaults to 0, and the setter places no bound on the value, so a negative count is
		/// stored as given.
		/// </summary>
		private int _childRepeatCount=0;
		/// <summary>
		/// 子情報の挿入を有効（n回繰り返し）
		/// </summary>
		public int ChildRepeatCount {
			get { return _childRepeatCount; }
			set { SetField(ref _childRepeatCount, value); }
		}

		private bool _isLock;
		/// <summary>
		/// 帳票へ出力設定のロック
		/// </summary>
		public bool IsLock {
			get { return _isLock; }
			set { SetField(ref _isLock, value); }
		}
		/// <summary>
		/// リソースの解放
		/// </summary>
		private System.Reactive.Disposables.CompositeDisposable Disposable { get; } = new System.Reactive.Disposables.CompositeDisposable();

		#region IDisposable

		private bool disposedValue;

		/// <summary>
		/// Disposes the owned CompositeDisposable only on the first call with disposing true;
		/// disposedValue turns any later call into a no-op.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (!disposedValue) {
				if (disposing) {
					Disposable.Dispose();
				}

				disposedValue = true;
			}
		}

		public void Dispose() {
			// このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
			Dispose(disposing: true);
			// No finalizer is declared here, so SuppressFinalize only matters for a derived class
			// that adds one.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
