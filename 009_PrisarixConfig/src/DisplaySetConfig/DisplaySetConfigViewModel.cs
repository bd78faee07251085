/*
 * Presents the display-set settings screen by wrapping a DisplaySetConfigMain model in reactive
 * properties that stay two-way synchronized with the model's selection, info type and index. Each
 * command becomes a call on that model. Every model call runs inside a try/catch that reports the
 * exception through the model's dialog service, so it never reaches the view. Changing the
 * selected display set asks the model to show that set. The model's ReloadAction refreshes the
 * enabled and checked flags of the five property groups and then runs UpdateBindingAction. Dispose
 * removes the subscriptions before it releases the model.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;

using BaseTerm = Prisarix.Core.BaseTerm;

namespace Prisarix.Config.DisplaySetConfig;

public class DisplaySetConfigViewModel : NotifyBase, IDisposable
{
	public DisplaySetConfigMain Model { get; }

	/// <summary>
	/// Resolved from the DryIoc container when the view model is created, because property
	/// initializers run before the constructor body.
	/// </summary>
	public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();

	public BaseTerm.TermMain TermMainInstance { get; } = BaseTerm.TermMain.Instance;

	/// <summary>
	/// The constructor replaces this instance with one synchronized with Model.SelectedDisplaySet,
	/// so this null property exists only until then.
	/// </summary>
	public ReactivePropertySlim<BaseTerm.DisplaySet> SelectedDisplaySet { get; set; } = new(null);

	public ReactivePropertySlim<InfoTypes> SelectedInfoType { get; set; } = new(default(InfoTypes));

	/// <summary>
	/// Has no initializer, so it stays null until the constructor binds it to Model.SelectedIndex.
	/// </summary>
	public ReactivePropertySlim<int> SelectedIndex { get; set; }

	public ReactiveCommand ButtonSave { get; } = new();

	public ReactiveCommand ButtonAddDisplaySet { get; } = new();

	public ReactiveCommand<BaseTerm.DisplaySet> ButtonShowDisplaySet { get; } = new();

	public ReactiveCommand<BaseTerm.DisplaySet> ButtonRemoveDisplaySet { get; } = new();

	public ReactiveCommand<BaseTerm.DisplaySet> ButtonShowDisplayTerm { get; } = new();

	public ReactiveCommand<BaseTerm.DisplaySet> ButtonCopyDisplaySet { get; } = new();

	public ReactivePropertySlim<bool> IsCheckedWindowProperty { get; set; } = new(false);

	public ReactivePropertySlim<bool> IsCheckedDetailGridProperty { get; set; } = new(false);

	public ReactivePropertySlim<bool> IsCheckedDisplayProperty { get; set; } = new(false);

	public ReactivePropertySlim<bool> IsCheckedGridProperty { get; set; } = new(false);
	public ReactivePropertySlim<bool> IsCheckedScriptProperty { get; set; } = new(false);

	/// <summary>
	/// Each IsEnable flag pairs with the IsChecked flag of the same group, and SetVisibility sets
	/// both from the same test.
	/// </summary>
	public ReactivePropertySlim<bool> IsEnableWindowProperty { get; set; } = new(false);
	public ReactivePropertySlim<bool> IsEnableDetailGridProperty { get; set; } = new(false);
	public ReactivePropertySlim<bool> IsEnableDisplayProperty { get; set; } = new(false);
	public ReactivePropertySlim<bool> IsEnableGridProperty { get; set; } = new(false);
	public ReactivePropertySlim<bool> IsEnableScriptProperty { get; set; } = new(false);

	/// <summary>
	/// Set from outside and invoked by Reload after SetVisibility; Dispose clears it.
	/// </summary>
	public Action UpdateBindingAction { get; set; }

	public ReactiveCommand HelpCommand { get; } = new();

	public ReactiveCommand ImportCommand { get; } = new();

	public ReactiveCommand ExportCommand { get; } = new();

	private CompositeDisposable Disposable { get; } = new CompositeDisposable();

	public DisplaySetConfigViewModel(DisplaySetConfigMain model)
	{
		Model = model;
		// The ??= keeps any handler already on the model, so Reload is installed only when the
		// model has none.
		Model.ReloadAction ??= delegate
		{
			Reload();
		};
		SelectedDisplaySet = Model.ToReactivePropertySlimAsSynchronized((DisplaySetConfigMain x) => x.SelectedDisplaySet).AddTo(Disposable);
		// ReactivePropertySlim replays its current value on subscription, so ChangeDisplaySet runs
		// once straight away; with no selection it returns without calling the model.
		SelectedDisplaySet.Subscribe(delegate
		{
			ChangeDisplaySet();
		}).AddTo(Disposable);
		ButtonSave.Subscribe(delegate
		{
			Save();
		}).AddTo(Disposable);
		ButtonShowDisplaySet.Subscribe(delegate(BaseTerm.DisplaySet x)
		{
			ShowDisplaySet(x);
		}).AddTo(Disposable);
		SelectedInfoType = Model.ToReactivePropertySlimAsSynchronized((DisplaySetConfigMain x) => x.SelectedInfoType).AddTo(Disposable);
		SelectedIndex = Model.ToReactivePropertySlimAsSynchronized((DisplaySetConfigMain x) => x.SelectedIndex).AddTo(Disposable);
		ButtonAddDisplaySet.Subscribe(delegate
		{
			AddDisplaySet();
		}).AddTo(Disposable);
		ButtonRemoveDisplaySet.Subscribe(delegate(BaseTerm.DisplaySet x)
		{
			RemoveDisplaySet(x);
		}).AddTo(Disposable);
		ButtonShowDisplayTerm.Subscribe(delegate(BaseTerm.DisplaySet x)
		{
			ShowDisplayTerm(x);
		}).AddTo(Disposable);
		// The command parameter is ignored, and the copy uses the current selection instead.
		ButtonCopyDisplaySet.Subscribe(delegate
		{
			CopyDisplaySet();
		}).AddTo(Disposable);

		HelpCommand.Subscribe(delegate
		{
			Help();
		}).AddTo(Disposable);
		ImportCommand.Subscribe(delegate
		{
			Import();
		}).AddTo(Disposable);
		ExportCommand.Subscribe(delegate
		{
			Export();
		}).AddTo(Disposable);

		// Runs after the bindings, because it reads SelectedDisplaySet.Value from the model; a
		// null selection at construction leaves every property group disabled and unchecked.
		SetVisibility();
	}

	private void Reload()
	{
		SetVisibility();
		UpdateBindingAction?.Invoke();
	}

	private void SetVisibility()
	{
		// A null selection leaves every group disabled and unchecked; a null UIEx still throws
		// out of this method.
		var displaySet = SelectedDisplaySet.Value;
		// For example, a set whose UIEx has a WindowProperty but no GridProperty leaves the window
		// group enabled and checked, and the grid group disabled and unchecked.
		IsEnableWindowProperty.Value = displaySet?.UIEx.WindowProperty != null;
		IsEnableDetailGridProperty.Value = displaySet?.UIEx.DetailGridProperty != null;
		IsEnableDisplayProperty.Value = displaySet?.UIEx.DisplayProperty != null;
		IsEnableGridProperty.Value = displaySet?.UIEx.GridProperty != null;
		IsEnableScriptProperty.Value = displaySet?.UIEx.ScriptProperty != null;

		IsCheckedWindowProperty.Value = displaySet?.UIEx.WindowProperty != null;
		IsCheckedDetailGridProperty.Value = displaySet?.UIEx.DetailGridProperty != null;
		IsCheckedDisplayProperty.Value = displaySet?.UIEx.DisplayProperty != null;
		IsCheckedGridProperty.Value = displaySet?.UIEx.GridProperty != null;
		IsCheckedScriptProperty.Value = displaySet?.UIEx.ScriptProperty != null;
	}

	private void ShowDisplaySet(BaseTerm.DisplaySet x)
	{
		try
		{
			Model.ShowDisplaySet(x);
		}
		catch (Exception e)
		{
			// Shows a fixed message together with the full exception text, including the stack
			// trace; every handler below follows the same pattern.
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	private void RemoveDisplaySet(BaseTerm.DisplaySet x)
	{
		try
		{
			Model.RemoveDisplaySet(x);
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	private void ShowDisplayTerm(BaseTerm.DisplaySet x)
	{
		try
		{
			// A static call on the model type; the instance is used only for the error dialog.
			DisplaySetConfigMain.ShowDisplayTerm(x);
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	private void CopyDisplaySet()
	{
		try
		{
			// Returns quietly when nothing is selected, so the copy command does nothing without a
			// selection.
			if (SelectedDisplaySet.Value == null)
			{
				return;
			}

			Model.CopyDisplaySet(SelectedDisplaySet.Value);
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	private void ChangeDisplaySet()
	{
		try
		{
			if (SelectedDisplaySet.Value == null)
			{
				return;
			}

			Model.ShowDisplaySet(SelectedDisplaySet.Value);
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	private void AddDisplaySet()
	{
		try
		{
			Model.AddDisplaySet();
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	public void Save()
	{
		try
		{
			// Saving goes through the model's PreSave; any failure is reported and the method
			// still returns normally.
			Model.PreSave();
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	public void ToggleCreateRemoveProperty(object x)
	{
		try
		{
			// A null argument throws inside the try and is shown as an error dialog rather than
			// escaping to the caller.
			Model.ToggleCreateRemoveProperty(x.ToString());
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	private void Export()
	{
		try
		{
			Model.Export();
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	private void Import()
	{
		try
		{
			Model.Import();
		}
		catch (Exception e)
		{
			Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
		}
	}

	/// <summary>
	/// Static because it touches no instance state; it only opens the help page in a browser.
	/// </summary>
	private static void Help()
	{
		CoreUtil.OpenBrowser("https://vendor.example/customer/help2/display-set-config/");
	}

	/// <summary>
	/// Forwards the closing notification to the model and releases nothing; Dispose does the
	/// releasing.
	/// </summary>
	public void Closing()
	{
		Model.Closing();
	}

	#region IDisposable Support
	private bool disposedValue;

	/// <summary>
	/// Disposes the subscriptions first so that no command or selection callback reaches the model
	/// during teardown, then drops both action references and disposes the model; disposedValue
	/// turns repeated calls into no-ops.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing)
			{
				Disposable.Dispose();
				UpdateBindingAction = null;
				// Breaks the model's reference back to Reload, so the model can no longer call
				// into this view model.
				Model.ReloadAction = null;
				Model.Dispose();
			}
			disposedValue = true;
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion
}
