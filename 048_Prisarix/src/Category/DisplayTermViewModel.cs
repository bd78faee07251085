/*
 * Binds the display-term settings window to DisplayTermMain. Button commands cast their parameter
 * and forward to the model's add, remove, move and save methods. The model's table type, index,
 * sort type and display set are mirrored as two-way synchronized reactive properties. Changing the
 * table type reloads the term list, and changing the display set reloads the column list. Both
 * changes recompute whether an array index may be entered. Every subscription goes into one
 * CompositeDisposable, which Close disposes after running CloseAction.
 */
using Prisarix.Search;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;

namespace Prisarix.Category
{
    public class DisplayTermViewModel : INotifyPropertyChanged, IDisposable
    {
        
        //閉じるボタン
        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();

        //ヘルプボタン
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        public Action CloseAction { get; set; }

        /// <summary>
        /// This initial instance is replaced in the constructor by a property synchronized with the
        /// model.
        /// </summary>
        public ReactivePropertySlim<TargetTableType> SelectedAddingTableType { get; set; } = new ReactivePropertySlim<TargetTableType>();

        public ReactivePropertySlim<DisplaySet> SelectedDisplaySet { get; set; } = new ReactivePropertySlim<DisplaySet>();

        //セーブボタン
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();

        /// <summary>
        /// Has no initializer and is null until the constructor assigns the synchronized property.
        /// </summary>
        public ReactivePropertySlim<int> SelectedIndex { get; set; }

        //ターム追加ボタン
        public ReactiveCommand ButtonAddTerm { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonRemoveDisplayTerm { get; } = new ReactiveCommand();

        //表示項目の上移動ボタン
        public ReactiveCommand ButtonMoveUp { get; } = new ReactiveCommand();

        //表示項目の下移動ボタン
        public ReactiveCommand ButtonMoveDown { get; } = new ReactiveCommand();

        public ReactivePropertySlim<DisplayTermSortTypes> SelectedDisplayTermSortType { get; set; } = new ReactivePropertySlim<DisplayTermSortTypes>(DisplayTermSortTypes.None);

        //配列番号を追加できるか
        public ReactivePropertySlim<bool> IsEnableArrayIndex { get; set; } = new ReactivePropertySlim<bool>();
        

        public DisplayTermMain Model { get; }

        public DisplayTermViewModel(DisplayTermMain model)
        {
            this.Model = model;


            //保存はウィンドウを閉じずに保存。DISPOSABLEとは関係ない
            this.ButtonSave.Subscribe(_ => Save())
                .AddTo(this.Disposable);
            this.ButtonClose.Subscribe(_ => Close())
                .AddTo(this.Disposable);
            this.ButtonHelp.Subscribe(_ => Help())                
                .AddTo(this.Disposable);


            // The command parameter must be a Term; any other non-null type makes the cast throw
            // inside the subscription.
            this.ButtonAddTerm.Subscribe(x => AddTerm((Term)x))
                .AddTo(this.Disposable);
            
            this.ButtonRemoveDisplayTerm.Subscribe(x => RemoveDisplayTerm((DisplayTerm)x))
                .AddTo(this.Disposable);

            this.ButtonMoveUp.Subscribe(x => MoveUp((DisplayTerm)x))
                .AddTo(this.Disposable);

            this.ButtonMoveDown.Subscribe(x => MoveDown((DisplayTerm)x))
                .AddTo(this.Disposable);


            // Each synchronized property writes back to the model and follows its PropertyChanged,
            // so either side can change the value.
            this.SelectedAddingTableType = this.Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedAddingTableType).AddTo(this.Disposable);
            this.SelectedIndex = this.Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedIndex).AddTo(this.Disposable);

            this.SelectedDisplayTermSortType = this.Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedDisplayTermSortType).AddTo(this.Disposable);
            // With the default mode, subscribing delivers the current value at once, so the term
            // list fills here. At this point SelectedDisplaySet still holds its initializer
            // instance with a null value, so the array-index check returns early.
            this.SelectedAddingTableType.Subscribe(x =>  SelectedAddingTableTypeChanged()).AddTo(this.Disposable);

            this.SelectedDisplaySet = this.Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedDisplaySet).AddTo(this.Disposable);
            // Created after the table-type subscription, so its immediate delivery reloads the
            // column list and sets IsEnableArrayIndex with both values known.
            this.SelectedDisplaySet.Subscribe(x => SelectedDisplaySetCheanged()).AddTo(this.Disposable);
            
        }

        private void SelectedAddingTableTypeChanged()
        {
            Model.SelectTermList(SelectedAddingTableType.Value);

            ChangeEnableArrayIndex();
        }

        private void SelectedDisplaySetCheanged()
        {
            Model.SelectedDisplaySetCheanged();
            ChangeEnableArrayIndex();
            
        }

        private void ChangeEnableArrayIndex()
        {
            // With no display set there is no table to compare, so the flag keeps its previous
            // value.
            if (SelectedDisplaySet.Value == null) { return; }
            //同じテーブルを選んでいたら…配列番号は設定不可
            if (SelectedAddingTableType.Value == SelectedDisplaySet.Value.TableType)
            {
                IsEnableArrayIndex.Value = false;
            }
            else if (SelectedAddingTableType.Value == TargetTableType.Group && SelectedDisplaySet.Value.TableType != TargetTableType.Group)
            {
                //追加する用語が団体用語で、リストタイプが団体用語ではない場合は、配列番号が指定不可能
                IsEnableArrayIndex.Value = false;
            }
            else if(SelectedAddingTableType.Value != TargetTableType.Group)
            {
                //それ以外は設定可能
                IsEnableArrayIndex.Value = true;
            }
        }

        

        /// <summary>
        /// 表示項目設定のヘルプ
        /// </summary>
        private void Help()
        {
            // Opens the help page with the shell's default handler, which is why UseShellExecute
            // is set.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(@"https://vendor.example/customer/help/display-list-setting/") { UseShellExecute = true });
        }
        
        public void Save()
        {
            this.Model.Save();
        }

        void Close()
        {
            // CloseAction must be assigned before the close command runs, or this call throws.
            CloseAction();

            //あとは、ウィンドウ側に任せる
            Dispose();
        }

        void AddTerm(Term x)
        {
            Model.AddTerm(x);
        }

        void RemoveDisplayTerm(DisplayTerm x)
        {
            Model.RemoveDisplayTerm(x);
        }

        void MoveUp(DisplayTerm x)
        {
            Model.MoveUp(x);
        }

        void MoveDown(DisplayTerm x)
        {
            Model.MoveDown(x);
        }

        public void Closing()
        {
            Model.Closing();
        }



        #region Disposeパターン、INotifyPropertyChanged
        /// <summary>
        /// Disposable管理クラス
        /// </summary>
        protected CompositeDisposable Disposable { get; } = new CompositeDisposable();

        #region Disposable実装

        // 原則、クラス使用時には本メソッド呼び出ししてください。
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region INotifyPropertyChanged実装

        /// <summary>
        /// Raised when a property is changed on a component.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        #region Disposeデストラクタ
        bool disposedValue;
        /// <summary>
        /// The disposedValue flag makes repeated Dispose calls do nothing after the first.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }


        #endregion

        #endregion
    }
}
