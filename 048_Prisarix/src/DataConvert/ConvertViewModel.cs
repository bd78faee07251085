	/*
	 * Connects the convert window to ConvertHelper.Current. Each progress property of the helper
	 * is mirrored as a read-only reactive property that updates when the helper raises
	 * PropertyChanged, and four ReactiveCommands forward button clicks to the helper's Start,
	 * Cancel, OpenFolder and Close. The bindings and command subscriptions live in Disposable and
	 * are released when the window closes, either by the Close command or by OnWindowClosing. A
	 * ConvertHelper must have been constructed before this view model, because the model is read
	 * from Current.
	 */
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Reactive.Disposables;
	using Reactive.Bindings;
	using Reactive.Bindings.Extensions;

	#nullable enable

	namespace Prisarix.DataConvert
	{
		internal class ConvertViewModel : INotifyPropertyChanged, IDisposable
		{
			/// <summary>
			/// Captured once at construction, so a helper created later is not picked up.
			/// </summary>
			public ConvertHelper Model { get; }	// model

			public Reactive.Bindings.ReadOnlyReactiveProperty<int> TgtFilesCount { get; set; }
			public Reactive.Bindings.ReadOnlyReactiveProperty<int> ProcessingCount { get; set; }
			public Reactive.Bindings.ReadOnlyReactiveProperty<string> ProcessingFile { get; set; }
			public Reactive.Bindings.ReadOnlyReactiveProperty<bool> IsDeleteSameIDFile { get; set; }
			public Reactive.Bindings.ReadOnlyReactiveProperty<string> Log{ get; set; }

			public Reactive.Bindings.ReactiveCommand ButtonStart { get; }

			public Reactive.Bindings.ReactiveCommand ButtonCancel { get; }

			public Reactive.Bindings.ReactiveCommand ButtonOpenFolder { get; }

			public Reactive.Bindings.ReactiveCommand ButtonClose { get; }

			public Action ? CloseAction { get; set; }


			public ConvertViewModel()
			{
				// model
				this.Model = ConvertHelper.Current;
				this.ButtonStart = new Reactive.Bindings.ReactiveCommand();
				this.ButtonCancel = new Reactive.Bindings.ReactiveCommand();
				this.ButtonOpenFolder = new Reactive.Bindings.ReactiveCommand();
				this.ButtonClose = new Reactive.Bindings.ReactiveCommand();
				// Must be created before the bindings below, which register themselves into it
				// through AddTo.
				this.Disposable = new CompositeDisposable();

				// viewmodel
				this.TgtFilesCount = this.Model.ObserveProperty(x => x.TgtFilesCount).ToReadOnlyReactiveProperty().AddTo(Disposable);
				this.ProcessingCount = this.Model.ObserveProperty( x => x.ProcessingCount ).ToReadOnlyReactiveProperty().AddTo( Disposable );
				this.ProcessingFile = this.Model.ObserveProperty( x => x.ProcessingFile ).ToReadOnlyReactiveProperty().AddTo( Disposable );
				this.IsDeleteSameIDFile = this.Model.ObserveProperty( x => x.IsDeleteSameIDFile ).ToReadOnlyReactiveProperty().AddTo( Disposable );
				this.Log = this.Model.ObserveProperty( x => x.Log ).ToReadOnlyReactiveProperty().AddTo( Disposable );

				// command
				this.ButtonStart.Subscribe( _ => this.Start() ).AddTo( Disposable );
				this.ButtonCancel.Subscribe( _ => this.Cancel() ).AddTo( Disposable );
				this.ButtonClose.Subscribe( _ => this.Close() ).AddTo( Disposable );
				this.ButtonOpenFolder.Subscribe( _ => this.OpenFolder() ).AddTo( Disposable );
			}
			/// <summary>
			/// 起動処理
			/// </summary>
			public void Start()
			{
				this.Model.Start();
				return;
			}
			/// <summary>
			/// 保存フォルダを開く処理
			/// </summary>
			private void OpenFolder()
			{
				this.Model.OpenFolder();
			}

			/// <summary>
			/// 取消処理
			/// </summary>
			private void Cancel()
			{
				this.Model.Cancel();
			}
			/// <summary>
			/// 終了
			/// </summary>
			private void Close()
			{
				// Subscriptions are disposed first so no further updates reach the view.
				// CloseAction must have been assigned by the view before the button is used. The
				// helper's flag is then set so that a running export stops.
				this.Disposable.Dispose();
				this.CloseAction!();
				this.Model.Close();
			}

			/// <summary>
			/// 閉じた
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			public void OnWindowClosing(object? sender, CancelEventArgs e)
			{
				// Also handles closing from the title bar; disposing Disposable again after Close
				// is harmless, since CompositeDisposable ignores repeated Dispose.
				this.Disposable.Dispose();
				this.Model.Close();

			}

			private CompositeDisposable Disposable { get; }

			/// <summary>
			/// Explicit IDisposable.Dispose releases this collection, not Disposable; the bindings
			/// are released by Close and OnWindowClosing.
			/// </summary>
			private readonly CompositeDisposable disposables = new CompositeDisposable();


			public event PropertyChangedEventHandler ? PropertyChanged;

			protected void OnPropertyChanged([CallerMemberName] string? propertyname = null)
			{
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
			}
			void IDisposable.Dispose()
			{
				this.disposables.Dispose();
			}

			/// <summary>
			/// Takes a command parameter, ignores it, and forwards to the matching method.
			/// </summary>
			private void OnStart(object parameter)
			{
				this.Start();
			}

			private void OnCancel(object parameter)
			{
				this.Cancel();
			}

			private void OnClose(object parameter)
			{
				this.Close();
			}

			private void OnOpenFolder(object parameter)
			{
				this.OpenFolder();
			}
		}
	}
