/*
 * Builds a data-entry form at run time inside a caller-supplied Grid from a list of Term records.
 * Each Term describes one labelled input (text box, combo box, date picker or check box) with its
 * binding path, size keywords and visibility. GenerateContorlsOnWindow clears the grid, lays out a
 * root DockPanel and a WrapPanel, then walks clsLlist in order and hands each Term to
 * ControlAddWithStackPanel or ControlAddWithDockPanel, which build the controls and attach
 * bindings, styles, IME settings and event handlers. Layout options come from key:value tokens in
 * Term.大きさ and Term.Style, read by GetParametaValue and GetParametaValueStyle. Handlers come from
 * whichever host property is non-null, so the caller sets tgtRootGrid, wrapPanelBackground,
 * clsLlist and a host before generating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Reflection;
using System.Windows.Data;
using Microsoft.International.Windows.Controls;
using C1.WPF.DataGrid;
using System.Runtime.Versioning;
using Prisarix.Utility;

namespace Prisarix {
	/// <summary>
	/// State is the Term list plus references to the host window or control; every event handler
	/// attached to a generated control is taken from one of those hosts.
	/// </summary>
	public class WindowGenerate {

		/// <summary>
		/// Terms in display order. GenerateContorlsOnWindow reads it from first to last and builds
		/// one labelled item per entry, so it must be filled, for example by Load表示フィールド_DELETE,
		/// before that call.
		/// </summary>
		public List<Term> clsLlist;

		/// <summary>
		/// 個人ウインドウ呼び出し用
		/// </summary>
		public PersonWindow newPersonW
        {
            // When set, this host supplies the yomigana handler for 姓 and 名, is checked first for
            // the bottom buttons, and its presence leaves out the move and duplicate buttons.
            get;
            set;
        }

        /// <summary>
        /// 団体メモウィンドウ呼び出し用
        /// </summary>
        public GroupMemoWindow newGroupMemoW
        {
            // Checked for the bottom buttons, the text selector, the category selector and date
            // errors, each time after some other hosts.
            get;
            set;
        }

		/// <summary>
		/// 情報Aウィンドウ呼び出し用
		/// </summary>
		public InfoAWindow newInfoAWindow
		{
			// Used as a handler source in the same places as the group memo host, always after it.
			get;
			set;
		}

		/// <summary>
		/// 情報Bウィンドウ呼び出し用
		/// </summary>
		public InfoBWindow newInfoBWindow
		{
			// Last host checked in every handler choice; with no host set, buttons get no Click
			// handler.
			get;
			set;
		}

		/// <summary>
		/// 団体台帳呼び出し用ユーザーコントロール
		/// </summary>
		public GroupNormalUC newGroupUC
        {
            // A non-null value also suppresses the top and bottom docks, and supplies the handlers
            // for the group-name yomigana box, the postal code and 住所1 KeyDown, the URL, Email,
            // SNS, postal and map buttons, and first choice for the category selector and date
            // errors.
            get;
            set;
        }

		/// <summary>
		/// ルート要素
		/// </summary>
		public Grid tgtRootGrid
        {
            // Must be set before GenerateContorlsOnWindow, which clears its columns, rows and
            // children; UnregisterNameInGrid looks names up and removes them through this grid.
            get;
            set;
        }

		/// <summary>
		/// Color text parsed with BrushConverter for the form area and the top strip, for example
		/// "#FFF0F0F0"; it must be set to a value BrushConverter accepts before generation.
		/// </summary>
		public string wrapPanelBackground
		{
			get;
			set;
		}

		/// <summary>
		/// Fills clsLlist with a fixed set of sample Terms covering each of the four control types
		/// and seeds CategoryLists.Category300List with two items. The size texts here are bare
		/// words such as "中" or "可変小", which contain none of the "Size:" or "Option:" keys the
		/// generator searches for, so these Terms get the default styles and the StackPanel layout.
		/// </summary>
		public void Load表示フィールド_DELETE()
		{
			clsLlist = new List<Term>();

			clsLlist.Add(new Term { 順番 = 1, 用語 = "姓ふりがな", LabelCtrlName = "lbTxt1", inputCtrlName = "tbTxt1", 表示 = "表示", CtrlType = "TextBox", 大きさ = "中", Path = "Comment", Mode = "TwoWay", ValidatesOnExceptions = true, NotifyOnValidationError = true });
			clsLlist.Add(new Term { 順番 = 1, 用語 = "名ふりがな", LabelCtrlName = "lbTxt2", inputCtrlName = "tbTxt2", 表示 = "表示", CtrlType = "TextBox", 大きさ = "小", ElementName = "", Path = "Text", Mode = "OneWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });
			clsLlist.Add(new Term { 順番 = 1, 用語 = "姓", LabelCtrlName = "lbTxt3", inputCtrlName = "tbTxt3", 表示 = "表示", CtrlType = "TextBox", 大きさ = "小", ElementName = "", Path = "Text", Mode = "OneWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });
			clsLlist.Add(new Term { 順番 = 1, 用語 = "数値", LabelCtrlName = "lbTxt4", inputCtrlName = "tbTxt4", 表示 = "表示", CtrlType = "TextBox", 大きさ = "中", ElementName = "", Path = "数値A", Mode = "TwoWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true, DataType = "double", 書式 = "少数4桁" });
			clsLlist.Add(new Term { 順番 = 1, 用語 = "数値2", LabelCtrlName = "lbTxt5", inputCtrlName = "tbTxt5", 表示 = "表示", CtrlType = "TextBox", 大きさ = "大", ElementName = "", Path = "数値A", Mode = "TwoWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true, DataType = "double", 書式 = "無し" });
			clsLlist.Add(new Term { 順番 = 2, 用語 = "備考", LabelCtrlName = "cbTxt1", 表示 = "表示", CtrlType = "TextBox", 大きさ = "可変小", Path = "Text", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });
			clsLlist.Add(new Term { 順番 = 2, 用語 = "備考2", LabelCtrlName = "texareaTxt2", 表示 = "表示", CtrlType = "TextBox", 大きさ = "可変中", Path = "Text", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });
			clsLlist.Add(new Term { 順番 = 1, 内部名称 = "Category300", 用語 = "分類300", LabelCtrlName = "lbCategory300", inputCtrlName = "cbCategory300", 表示 = "表示", CtrlType = "ComboBox", 大きさ = "中", ElementName = "", Path = "名前", Mode = "OneWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });
			clsLlist.Add(new Term { 順番 = 1, 内部名称 = "Category310", 用語 = "分類310", LabelCtrlName = "lbCategory310", inputCtrlName = "cbCategory310", 表示 = "表示", CtrlType = "ComboBox", 大きさ = "中", ElementName = "", Path = "名前", Mode = "OneWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });
			clsLlist.Add(new Term { 順番 = 1, 内部名称 = "", 用語 = "日付", LabelCtrlName = "lb日付1", inputCtrlName = "datePicker日付1", 表示 = "表示", CtrlType = "DatePicker", 大きさ = "中", ElementName = "", Path = "date", Mode = "OneWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });
			clsLlist.Add(new Term { 順番 = 1, 内部名称 = "", 用語 = "チェック", LabelCtrlName = "lbFamilyCheck1", inputCtrlName = "checkBoxFamily1", 表示 = "表示", CtrlType = "CheckBox", 大きさ = "中", ElementName = "", Path = "date", Mode = "OneWay", ValidatesOnExceptions = true, NotifyOnValidationError = true, IsReadOnlyPropertyLock連動 = true });

			// Both sample items carry ID 1, so a bound Category300ID of 1 makes the combo select
			// the first one, 項目１.
			CategoryLists.Category300List = new List<Category300>();
			Category300 項目1 = new Category300 { 名前 = "項目１", ID = 1 };
			Category300 項目2 = new Category300 { 名前 = "項目2", ID = 1 };
			CategoryLists.Category300List.Add(項目1);
			CategoryLists.Category300List.Add(項目2);

		}


		/// <summary>
		/// 選択項目をリソースより読み込みDockPanelに登録する
		/// </summary>
		public void GenerateContorlsOnWindow()
		{	
			// Everything from an earlier run is removed, so calling this again rebuilds the form
			// from the current clsLlist.
			tgtRootGrid.ColumnDefinitions.Clear();
			tgtRootGrid.RowDefinitions.Clear();
			tgtRootGrid.Children.Clear();

			// ドック作成
			DockPanel rootDockPanel = new DockPanel()
			{
				LastChildFill = true,
				Name = "rootDockPanel",
			};
			// The panel is placed in the tree before RegisterName so the name lands in the grid's
			// enclosing name scope; the old entry is dropped first because registering a name that
			// already exists throws.
			tgtRootGrid.Children.Add(rootDockPanel);
			UnregisterNameInGrid(rootDockPanel.Name);
			tgtRootGrid.RegisterName(rootDockPanel.Name, rootDockPanel);


			// The bottom and top strips are added before the wrap panel on purpose: with
			// LastChildFill the last child, the wrap panel, takes whatever space the docked strips
			// leave.
			if (newGroupUC == null)  // newGroupUCが空の場合はDockwindowで呼び出された場合
			{
				// 下ドック作成
				this.AddBottomDock(ref rootDockPanel);
				// 上ドック作成
				this.AddTopDock(ref rootDockPanel);
			}

			// ラップパネル作成
			UnregisterNameInGrid("wrapPanel");
			WrapPanel wrapPanel = new WrapPanel()
			{
				Name = "wrapPanel"
			};

			wrapPanel.Style = (Application.Current.FindResource("wpNoml") as Style);
			// The form area uses the caller's background; the top strip uses the same color, so
			// both read as one surface.
			wrapPanel.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(wrapPanelBackground);

			DockPanel.SetDock(wrapPanel, Dock.Top);
			rootDockPanel.Children.Add(wrapPanel);
			rootDockPanel.RegisterName(wrapPanel.Name, wrapPanel);

			// Group state: contentFlg is true while Terms go into currentWrapPanel instead of the
			// main wrap panel, ChildrenCounter counts Terms placed in the open group, and
			// ChildrenControlCount is the size read from the Term that opened it.
			bool contentFlg = false;
			WrapPanel currentWrapPanel = null;
			int ChildrenCounter = 0;
			int ChildrenControlCount = 0;

			// Markers searched for in Term.Style. A Term whose Style contains one opens a group
			// and is itself placed in it as the first child. Style is read with Contains, so each
			// Term needs a non-null Style.
			const string typeContentBorder = "ContentBorder:";
            const string typeContentToggle = "ContentToggle:";
			foreach (Term cls in clsLlist)
			{
				if (cls.Style.Contains(typeContentBorder))
				{
					contentFlg = true;
					
					// コントロールのパラメーター
					string bgColor = GetParametaValueStyle(cls, "BackgroundBorder:");
					string widthValue = GetParametaValueStyle(cls, "WidthBorder:");
					string contentValue = GetParametaValueStyle(cls, typeContentBorder);
					// A missing or non-numeric count leaves ChildrenControlCount at 0, and the
					// group then closes right after its first child.
					int.TryParse(GetParametaValueStyle(cls, "ChildrenControlCountBorder:"), out ChildrenControlCount);

					double dWidthValue;
					// With WidthBorder:300 both borders get Width 300; with no WidthBorder they
					// size to content; a non-numeric value leaves dWidthValue at 0, so both
					// borders become zero wide.
					double.TryParse(widthValue, out dWidthValue);


					//WrapPanel内に子コントロールを収めるBorderコントロール
					Border childBorder = new Border()
					{
						Padding = new Thickness(0),
						Margin = new Thickness(0, 5, 0, 0),
						CornerRadius = new System.Windows.CornerRadius(5, 5, 0, 0),
						Width = (widthValue == "" ? double.NaN : dWidthValue)
					};
					// The header defaults to a mid grey, and the same color is reused for the
					// outline of the group box below.
					bgColor = (bgColor == "" ? "#FF888888" : bgColor);
					childBorder.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(bgColor);


					// ラベル
					Label conLabel = new Label()
					{
						Content = contentValue,
						FontWeight = FontWeights.Bold,
						BorderThickness = new Thickness(1),
						Padding = new Thickness(5),
						Width = (widthValue == "" ? 10000 : double.NaN)
					};
					// With no width given the label asks for 10000 so the header band stretches
					// across the row; with a width the border fixes the size and the label sizes
					// to it.
					childBorder.Child = conLabel;



					// Full-line spacers of width 10000 before and after the header make the
					// WrapPanel put the header on a row of its own.
					wrapPanel.Children.Add(new StackPanel() { Width = 10000 });
					wrapPanel.Children.Add(childBorder);
					wrapPanel.Children.Add(new StackPanel() { Width = 10000 });



					// コントロールをまとめるWrapPanel
					Border gatherBorder = new Border()
					{
						Padding = new Thickness(0, 4, 0, 4),
						Margin = new Thickness(0, 0, 0, 0),
						CornerRadius = new System.Windows.CornerRadius(0, 0, 5, 5),
						Width = (widthValue == "" ? double.NaN : dWidthValue),
						BorderThickness = new Thickness(1, 0, 1, 1)
					};
					// The group box has no top edge and only bottom rounded corners, so together
					// with the header's top-rounded band it forms one framed block in one color.
					gatherBorder.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom(bgColor);

					currentWrapPanel = new WrapPanel();
					currentWrapPanel.Children.Add(new StackPanel() { Width = 10000, Height = 0 });  //回り込み防止のため

					gatherBorder.Child = currentWrapPanel;
					wrapPanel.Children.Add(gatherBorder);



				}

				// A toggle group shows a label and a ToggleButton instead, and its items go into a
				// panel that is visible only while the toggle is checked.
				if (cls.Style.Contains(typeContentToggle)) //トグル
				{
                    contentFlg = true;

                    // コントロールのパラメーター
                    string ContentToggle = GetParametaValueStyle(cls, "ContentToggle:");
                    // Counted the same way as a border group, with the size read from
                    // ChildrenControlCountToggle.
                    int.TryParse(GetParametaValueStyle(cls, "ChildrenControlCountToggle:"), out ChildrenControlCount);


                    // ラベル
                    Label conLabel = new Label()
                    {
                        Content = ContentToggle,

                    };
                    conLabel.Style = (Application.Current.FindResource("lbNoml") as Style);

                    wrapPanel.Children.Add(conLabel);


                    // トグルボタン
                    string ToggleName = "toggle" + Guid.NewGuid().ToString("N");
                    // The Guid in "N" format adds 32 hex digits, so each toggle gets a distinct
                    // name and the ElementName binding below reaches only its own toggle.
                    ToggleButton toggleButton = new ToggleButton
                    {
                        Margin = new Thickness(0),
                        Name = ToggleName,
                        HorizontalAlignment = HorizontalAlignment.Left,
                    };
                    wrapPanel.Children.Add(toggleButton);


                    // An ElementName binding resolves through the name scope, so the toggle has to
                    // be registered; any element already holding the name is removed first so
                    // RegisterName does not throw.
                    if (wrapPanel.FindName(toggleButton.Name) != null)
                    {
                        wrapPanel.UnregisterName(toggleButton.Name);
                    }
                    wrapPanel.RegisterName(toggleButton.Name, toggleButton);



                    // Row break so the hidden panel starts on a line of its own.
                    wrapPanel.Children.Add(new StackPanel() { Width = 10000 });

                    //トグルボタンと連動するWrapPanel
                    currentWrapPanel = new WrapPanel();
                    // Starts collapsed; the binding below then keeps Visibility in step with
                    // IsChecked through the converter, so the panel shows only while the toggle is
                    // checked.
                    currentWrapPanel.Visibility = Visibility.Collapsed;
                    wrapPanel.Children.Add(currentWrapPanel);


                    Binding bind = new Binding();
                    bind.ElementName = ToggleName;
                    bind.Path = new PropertyPath("IsChecked");

                    // FindResource throws if the application resources lack this key, so it has to
                    // be defined for toggle groups to work.
                    object resource = Application.Current.FindResource("BooleanToVisibilityConverterKey");
                    bind.Converter = resource as IValueConverter;

                    currentWrapPanel.SetBinding(WrapPanel.VisibilityProperty, bind);
                }

				// 大きさにOption:可変の文字列が入っていない場合　★StackPanel
				if (cls.大きさ == null || !cls.大きさ.Contains("Option:可変"))
				{
					// A term with no size text is laid out as one with an empty size text.
					cls.大きさ = cls.大きさ ?? "";

					// 追加用のStackPanelを作る
					StackPanel spAdd = new StackPanel();

					//WindowのWrapPanelへ追加
					if (!contentFlg)
					{
						wrapPanel.Children.Add(spAdd);
					}
					else
					{
						// The counter advances only for Terms placed in an open group, which is
						// what the close check at the end of the loop compares against.
						ChildrenCounter++;
						currentWrapPanel.Children.Add(spAdd);
					}


					// 複数行の場合はSPの高さを調整
					if (cls.大きさ.Contains("Option:複数行"))
					{
						// Option:複数行 gives the holding panel a height of 80 to fit several lines.
						spAdd.Height = 80;
					}

					// Term.大きさでStackPanelのマージン設定されていたら、それで上書きする
					const string tgtWord1 = "MarginStack:";
					if (cls.大きさ.Contains(tgtWord1))
					{
						// Example: MarginStack:3,1 gives the holding panel left 3, top 1, right 3,
						// bottom 1 through GetMargin; a bad number makes GetMargin throw, and the
						// catch only logs, so the panel keeps its styled margin.
						string values = GetParametaValue(cls, tgtWord1);
						try
						{
							double[] marginValues = GetMargin(values);
							spAdd.Margin = new Thickness(marginValues[0], marginValues[1], marginValues[2], marginValues[3]);
						}
						catch (Exception)
						{
							Console.WriteLine("Error : WindowGenerateの時、MarginStack");
						}
					}

					// コントロールを追加
					ControlAddWithStackPanel(ref spAdd, cls);


				}
				else　//★DockPanel
				{
					// 追加用のDockPanelを作る
					DockPanel dpAdd = new DockPanel();

					//WindowのWrapPanelへ追加
					if (!contentFlg)
					{
						wrapPanel.Children.Add(dpAdd);
					}
					else
					{
						// Same group counting as in the StackPanel branch.
						ChildrenCounter++;
						currentWrapPanel.Children.Add(dpAdd);
					}

					// コントロールを追加
					ControlAddWithDockPanel(ref dpAdd, cls);
				}

				//　末端の指定があった場合は、空白のStackPanelを追加する
				if (cls.大きさ != null && cls.大きさ.Contains("Option:終端"))
				{
					// Option:終端 adds a full-width spacer after the item so the next Term starts on
					// a new row, inside the group when one is open.
					StackPanel spEnd = new StackPanel();
					spEnd.Width = 10000;
					if (!contentFlg)
					{
						wrapPanel.Children.Add(spEnd);
					}
					else
					{
						currentWrapPanel.Children.Add(spEnd);
					}

				}

				//指定の数を追加したらコンテンツ終了
				if (contentFlg && ChildrenCounter >= ChildrenControlCount)
				{
					// Example: with ChildrenControlCountBorder:3 the opening Term and the next two
					// fill the group; after the third the state resets, later Terms return to the
					// main panel, and a full-width spacer ends the row.
					contentFlg = false;
					currentWrapPanel = null;
					ChildrenCounter = 0;
					ChildrenControlCount = 0;

					wrapPanel.Children.Add(new StackPanel() { Width = 10000 });  //回り込み防止のため
				}
			}// End Of foreach (Term cls in clsLlist)
		}



		/// <summary>
		/// Builds one labelled input in stPanel for a StackPanel-layout Term: a label from 用語, then
		/// the control chosen by CtrlType, then extra buttons keyed on 出力用名称. A CtrlType outside
		/// the four cases leaves only the label. Options come from Size:, Option:, Width:, Height:,
		/// Margin: and WidthLabel: keys in 大きさ, which the caller ensures is non-null.
		/// </summary>
		public void ControlAddWithStackPanel(ref StackPanel stPanel, Term data)
		{
			const string tgtWordC = "Margin:";
			const string tgtWordW = "Width:";
			const string tgtWordH = "Height:";
			const string tgtWordLW = "WidthLabel:";

			stPanel.Style = (Application.Current.FindResource("spNoml") as Style);

			//大きさのOption:が単独だった場合は、分類間の調整のためにStackPanelの幅を10000に
			if (data.大きさ.Contains("Option:単独"))
			{
				// Option:単独 gives the holder a full-line width so the item sits on a row by
				// itself; a later Width:Auto, Width:-1 or WidthLabel:Auto sets the holder back to
				// auto width.
				stPanel.Width = 10000;
			}

			//======= ラベルコントロールを作る　========
			Label conLabel = new Label();
			conLabel.Style = (Application.Current.FindResource("lbNoml") as Style);
			if (!string.IsNullOrEmpty(data.LabelCtrlName))
			{
				conLabel.Name = data.LabelCtrlName;
			}

			conLabel.Content = data.用語;

			//ラベルの幅
			if (data.大きさ.Contains(tgtWordLW))
			{
				// WidthLabel:Auto lets label and holder size to content; a number such as
				// WidthLabel:120 makes the label 120 wide and at least 120; any other text leaves
				// the styled width.
				string values = GetParametaValue(data, tgtWordLW);

				if (values == "Auto")//ここはStringで指定
				{
					conLabel.Width = double.NaN;
					stPanel.Width = double.NaN;
				}
				else
				{
					int i;
					if (int.TryParse(values, out i))
					{
						try
						{
							conLabel.Width = i;
							conLabel.MinWidth = i;
						}
						catch (Exception)
						{
							Console.WriteLine("エラー：ControlAddWithStackPanel");
						}
					}
				}

			}


			stPanel.Children.Add(conLabel);   //登録

			//======= conlabel作成 終了　========


			switch (data.CtrlType)
			{
				case "TextBox":
					TextBox conTxt;
					// The group name and the 姓 and 名 boxes are YomiganaWPFTextBox instances whose
					// YomiganaChanged event goes to newGroupUC for the group name and to
					// newPersonW for 姓 and 名.
					if (data.出力用名称 == "団体名")
					{
						conTxt = new YomiganaWPFTextBox();
						((YomiganaWPFTextBox)conTxt).YomiganaChanged += new EventHandler<RoutedEventArgs>(newGroupUC.YomiTextBox_YomiganaChanged);
						((YomiganaWPFTextBox)conTxt).TextCapturedPreferredConversion = PreferredConversion.DoNotConvert;
					}
					else
					{
						if (data.出力用名称 == "姓" || data.出力用名称 == "名")
						{
							conTxt = new YomiganaWPFTextBox();
							((YomiganaWPFTextBox)conTxt).YomiganaChanged += new EventHandler<RoutedEventArgs>(newPersonW.YomiTextBox_YomiganaChanged);
							((YomiganaWPFTextBox)conTxt).TextCapturedPreferredConversion = PreferredConversion.DoNotConvert;
							// Gives 姓TextBox or 名TextBox; a non-empty inputCtrlName below replaces
							// it.
							conTxt.Name = data.出力用名称 + "TextBox";
						}
						else if (data.出力用名称 == "団体名フリガナ")
						{
							// The reading fields get fixed names, which a non-empty inputCtrlName
							// below still replaces.
							conTxt = new TextBox();
							conTxt.Name = "団体名フリガナTextBox";
						}
						else if (data.出力用名称 == "姓フリガナ")
						{
							conTxt = new TextBox();
							conTxt.Name = "姓フリガナTextBox";
						}
						else if (data.出力用名称 == "名フリガナ")
						{
							conTxt = new TextBox();
							conTxt.Name = "名フリガナTextBox";
						}
						else if (data.出力用名称 == "郵便番号" || data.出力用名称 == "住所1")
						{
							conTxt = new TextBox();
							// The postal code and 住所1 boxes forward KeyDown to newGroupUC.
							conTxt.KeyDown += new KeyEventHandler(newGroupUC.PostalCodeTextBox_KeyDown);
						}
						else
						{
							conTxt = new TextBox();
						}
					}


					// コントロールの名前
					if (!string.IsNullOrEmpty(data.inputCtrlName))
					{
						conTxt.Name = data.inputCtrlName;
					}

					// 大きさのスタイルを当てる
					if (data.大きさ.Contains("Size:大"))
					{
						// Size keys are tested in this order; "Size:最小" does not contain "Size:小",
						// so it reaches its own branch, and text with no Size key gets txInp.
						conTxt.Style = (Application.Current.FindResource("txInpLong") as Style);
					}
					else if (data.大きさ.Contains("Size:小"))
					{
						conTxt.Style = (Application.Current.FindResource("txInpShort") as Style);
					}
					else if (data.大きさ.Contains("Size:最小"))
					{
						conTxt.Style = (Application.Current.FindResource("txInpShort0Margin") as Style);
					}
					else
					{
						conTxt.Style = (Application.Current.FindResource("txInp") as Style);
					}

					// 複数行の場合はスタイルを調整
					if (data.大きさ.Contains("Option:複数行"))
					{
						// Option:複数行 replaces whatever size style was chosen with txAreaSmall and
						// turns on wrapping.
						conTxt.Style = (Application.Current.FindResource("txAreaSmall") as Style);
						conTxt.TextWrapping = TextWrapping.Wrap;
					}

					// テキストボックスへのバインディング
					if (!string.IsNullOrEmpty(data.Path) && data.DataType != "decimal")
					{
						// Decimal Terms skip this direct binding; their Text binding comes from
						// the style that SetTrigger builds further down.
						Binding bind = GenerateBinding(data);

						SetConverter(data, bind);

						conTxt.SetBinding(TextBox.TextProperty, bind);
					}


					// Read-only follows the IsLock resource live, so changing that resource locks
					// or unlocks every such box.
					if (data.IsReadOnlyPropertyLock連動)
					{
						// IsReadOnly を IsLock リソースに連動させてロック状態を監視
						conTxt.SetResourceReference(TextBox.IsReadOnlyProperty, "IsLock");
					}

					// 特別な場合
					if (data.内部名称 == "該当年")
					{
						// 該当年 boxes are disabled outright.
						conTxt.IsEnabled = false;
					}
					else if (data.出力用名称 == "代表姓名フリガナ" || data.出力用名称 == "代表姓名")
					{
						// Setting IsReadOnly here replaces the IsLock resource reference made
						// above, so these two stay read-only whatever the lock state; the
						// bottom-only border on a transparent background makes them look like
						// underlined text.
						conTxt.IsReadOnly = true;
						conTxt.BorderThickness = new Thickness(0, 0, 0, 1);
						conTxt.Background = new SolidColorBrush(Colors.Transparent);
					}


					// 幅、高さ、マージン を設定
					// dataに対して文字列探索
					// 設定文字列の取得
					if (data.大きさ.Contains(tgtWordW))
					{
						// Width:-1 or Width:Auto sizes box and holder to content; Width:150 makes
						// the box 150 wide and at least 150; other text changes nothing.
						string values = GetParametaValue(data, tgtWordW);

						if (values == "-1" || values == "Auto")
						{
							conTxt.Width = double.NaN;
							stPanel.Width = double.NaN;
						}
						else
						{
							int i;
							if (int.TryParse(values, out i))
							{
								try
								{
									conTxt.Width = i;
									conTxt.MinWidth = i;
								}
								catch (Exception)
								{
									Console.WriteLine("エラー：ControlAddWithStackPanel");
								}
							}
						}
					}


					if (data.大きさ.Contains(tgtWordH))
					{
						// Height values follow the same rule, but a numeric height also fixes the
						// holder's height.
						string values = GetParametaValue(data, tgtWordH);

						if (values == "-1" || values == "Auto")
						{
							conTxt.Height = double.NaN;
							stPanel.Height = double.NaN;
						}
						else
						{
							int i;
							if (int.TryParse(values, out i))
							{
								try
								{
									conTxt.Height = i;
									conTxt.MinHeight = i;
									stPanel.Height = i;
								}
								catch(Exception)
                                {
									Console.WriteLine("Window Generate エラー");
                                }
							}
						}
						// A Height: key always ends on the txArea style, replacing any Size: or
						// Option:複数行 style chosen above.
						conTxt.Style = (Application.Current.FindResource("txArea") as Style);
					}



					if (data.大きさ.Contains(tgtWordC))
					{
						// Margin:5 sets all four sides to 5; Margin:0,2 gives left 0, top 2, right
						// 0, bottom 2; a parse error is caught and only logged.
						string values = GetParametaValue(data, tgtWordC);

						try
						{
							double[] marginValues = GetMargin(values);
							conTxt.Margin = new Thickness(marginValues[0], marginValues[1], marginValues[2], marginValues[3]);
						}
						catch (Exception)
						{
							Console.WriteLine("Error : WindowGenerateの時、Margin");
						}
					}


					if (data.DataType == "decimal")
					{
						// For decimal Terms the IME is turned off when the setting asks for it;
						// SetIMEMode below runs later and can turn it back on when the Term names
						// any IME type other than Inherit.
						if (SettingInfo.GetInstance.IsInputMethodDisabledDateNumeric)
						{
							System.Windows.Input.InputMethod.SetIsInputMethodEnabled(conTxt, !SettingInfo.GetInstance.IsInputMethodDisabledDateNumeric);
						}


                        // Styles are layered: SetStyleToTextBox bases a new style on the current
                        // one with the Term's formatting, and SetTrigger then bases another on
                        // that result to add the formatted Text binding.
                        Style tmpStyle = conTxt.Style;

                        SetStyleToTextBox(conTxt, data, tmpStyle);

						Style tmpStyle2 = conTxt.Style;

						SetTrigger(conTxt, data, data.Path, data.TermExData.StringFormat, tmpStyle2);
					}
					else
					{
						Style tmpStyle = conTxt.Style;

						SetStyleToTextBox(conTxt, data, tmpStyle);
					}


					// Runs after the decimal IME switch, so a Term-level IME setting takes
					// precedence.
					SetIMEMode(data, conTxt);


					// Drops any earlier control with this name from the scope; the box is
					// registered only after it joins the panel, because RegisterName needs an
					// enclosing name scope to find.
					UnregisterNameInGrid(conTxt.Name);

					// コントロールを登録する
					stPanel.Children.Add(conTxt);
					if (!string.IsNullOrEmpty(conTxt.Name))
					{
						stPanel.RegisterName(conTxt.Name, conTxt);
					}



					// テキストセレクタボタンの追加
					if (SettingInfo.GetInstance.IsAvailableTextSelector && (data.出力用名称 == "団体メモ名前" || data.出力用名称 == "情報A名前" || data.出力用名称 == "情報B名前"))
					{
						// Only the name fields of the memo and info windows get this 14 by 14
						// selector button, and only when the setting allows it; the button's Tag
						// holds its text box.
						var btnFontSize = 14.0;
						Button txtSelectorBtm = new Button()
						{
							Width = btnFontSize,
							Height = btnFontSize,
							FontSize = 10,
							Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#323130"),
						};

						txtSelectorBtm.Style = (Application.Current.FindResource("SelectorButtonStyle") as Style);

						// The box keeps a right margin of 5 and the button takes the old right
						// margin minus 5 minus its width of 14. Example: an old margin of 30 gives
						// 11; an old margin of 10 gives -9, clamped to 0.
						var rightMargin = conTxt.Margin.Right;
						conTxt.Margin = new Thickness(0, 0, 5, 0);



						//TextBoxのマージンが狭ければ、ボタンのマージンも狭くする
						var btnRightMargin = rightMargin - 5 - btnFontSize;
						btnRightMargin = btnRightMargin < 0 ? 0 : btnRightMargin;
						txtSelectorBtm.Margin = new Thickness(0, 0, btnRightMargin, 0);     //TextBoxの赤いマージンにサイズを合わせる


						// Only the first non-null of the memo, info A and info B hosts is wired;
						// with none set the button has no Click handler.
						if (newGroupMemoW != null)   //団体メモ編集から呼び出され
						{
							txtSelectorBtm.Click += new RoutedEventHandler(newGroupMemoW.TextSelectorButton_Click);
						}
						else if (newInfoAWindow != null)    //情報A編集から呼び出され
						{
							txtSelectorBtm.Click += new RoutedEventHandler(newInfoAWindow.TextSelectorButton_Click);
						}
						else if (newInfoBWindow != null)    //情報B編集から呼び出され
						{
							txtSelectorBtm.Click += new RoutedEventHandler(newInfoBWindow.TextSelectorButton_Click);
						}


						txtSelectorBtm.Tag = conTxt;
						stPanel.Children.Add(txtSelectorBtm);
					}



					break;

				case "ComboBox":
					ComboBox conCmbo = new ComboBox();

					// AddComboBox sets items, lock behavior and bindings; sizing and styling
					// follow.
					AddComboBox(ref conCmbo, data);

					// Matches on the 大きさ text with when-guards, taking the first case whose key it
					// contains; text without a Size key gets cmboNoml.
					switch (data.大きさ)
					{
						case string x when x.Contains("Size:大"):

							conCmbo.Style = (Application.Current.FindResource("cmboLong") as Style);
							break;
						case string x when x.Contains("Size:小"):
							conCmbo.Style = (Application.Current.FindResource("cmboShort") as Style);
							break;
						default:
							conCmbo.Style = (Application.Current.FindResource("cmboNoml") as Style);

							break;
					}



					// 幅、マージン を設定
					// dataに対して文字列探索
					// 設定文字列の取得
					if (data.大きさ.Contains(tgtWordW))
					{
						string values = GetParametaValue(data, tgtWordW);

						if (values == "-1" || values == "Auto")
						{
							conCmbo.Width = double.NaN;
							stPanel.Width = double.NaN;
						}
						else
						{
							int i;
							if (int.TryParse(values, out i))
							{
								try
								{
									conCmbo.Width = i;
									conCmbo.MinWidth = i;
								}
								catch (Exception)
								{
									Console.WriteLine("エラー：ControlAddWithStackPanel");
								}
							}

						}
					}

					if (data.大きさ.Contains(tgtWordC))
					{
						string values = GetParametaValue(data, tgtWordC);

						try
						{
							double[] marginValues = GetMargin(values);
							conCmbo.Margin = new Thickness(marginValues[0], marginValues[1], marginValues[2], marginValues[3]);
						}
						catch (Exception)
						{
							Console.WriteLine("Error : WindowGenerateの時、CoboboxのMargin");
						}
					}


                    // SetStyleToComboBox layers the Term's formatting over the style chosen above.
                    Style tmpStyle1 = conCmbo.Style;

                    SetStyleToComboBox(conCmbo, data, tmpStyle1);


                    UnregisterNameInGrid(conCmbo.Name);

					// 登録する
					stPanel.Children.Add(conCmbo);
					if (!string.IsNullOrEmpty(conCmbo.Name))
					{
						stPanel.RegisterName(conCmbo.Name, conCmbo);
					}



					// カテゴリセレクタボタンの追加
					if (
						!SettingInfo.GetInstance.IsAvailableCategorySelector ||
						data.内部名称 == "Category500" ||
						data.内部名称 == "性別" ||
						data.内部名称 == "団体種別" ||
						data.内部名称 == "敬称")
					{
						// No selector button when the setting is off or for the four fixed-list
						// combos, which AddComboBox binds by Text instead of by ID.
						break;
					}

					var btnFontSize2 = 14.0;
					Button ctgrSelectorBtm = new Button()
					{
						Width = btnFontSize2,
						Height = btnFontSize2,
						FontSize = 10,
						Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#323130"),
					};

					ctgrSelectorBtm.Style = (Application.Current.FindResource("SelectorButtonStyle") as Style);

					//TextBoxのマージンが狭ければ、ボタンのマージンも狭くする
					var rightMargin2 = conCmbo.Margin.Right;
					conCmbo.Margin = new Thickness(0, 0, 5, 0);
					// Same spacing rule as the text selector: old right margin minus 5 minus 14,
					// clamped at 0.
					var btnRightMargin2 = rightMargin2 - 5 - btnFontSize2;
					btnRightMargin2 = btnRightMargin2 < 0 ? 0 : btnRightMargin2;
					ctgrSelectorBtm.Margin = new Thickness(0, 0, btnRightMargin2, 0);     //TextBoxの赤いマージンにサイズを合わせる


					// Here the host order is group ledger, person, group memo, info A, info B; the
					// first non-null one supplies the Click handler.
					if (newGroupUC != null)     //団体台帳から呼び出され
					{
						ctgrSelectorBtm.Click += new RoutedEventHandler(newGroupUC.CategorySelectorButton_Click);
					}
					else if (newPersonW != null)    //個人台帳から呼び出され
					{
						ctgrSelectorBtm.Click += new RoutedEventHandler(newPersonW.CategorySelectorButton_Click);
					}
					else if (newGroupMemoW != null) //団体メモ編集から呼び出され
					{
						ctgrSelectorBtm.Click += new RoutedEventHandler(newGroupMemoW.CategorySelectorButton_Click);
					}
					else if (newInfoAWindow != null)    //情報A編集から呼び出され
					{
						ctgrSelectorBtm.Click += new RoutedEventHandler(newInfoAWindow.CategorySelectorButton_Click);
					}
					else if (newInfoBWindow != null)    //情報B編集から呼び出され
					{
						ctgrSelectorBtm.Click += new RoutedEventHandler(newInfoBWindow.CategorySelectorButton_Click);
					}


					ctgrSelectorBtm.Tag = conCmbo;
					stPanel.Children.Add(ctgrSelectorBtm);



					break;

				case "DatePicker":
					DatePicker conDate = new DatePicker();

					if (!string.IsNullOrEmpty(data.inputCtrlName))
					{
						conDate.Name = data.inputCtrlName;
					}

					// 大きさのスタイルを当てる
					if (data.大きさ.Contains("Size:大"))
					{
						// Size keys pick datepickerLong or datepickerShort; anything else gets
						// datepickerNoml.
						conDate.Style = (Application.Current.FindResource("datepickerLong") as Style);
					}
					else if (data.大きさ.Contains("Size:小"))
					{
						conDate.Style = (Application.Current.FindResource("datepickerShort") as Style);
					}
					else
					{
						conDate.Style = (Application.Current.FindResource("datepickerNoml") as Style);
					}

					//カレンダースタイルを適用
					conDate.CalendarStyle = (Application.Current.FindResource("styleCalendar") as Style);
					// Read-only follows the IsLock resource, as for text boxes.
					conDate.SetResourceReference(TextBox.IsReadOnlyProperty, "IsLock");

					// 日付コントロールへのバインディング
					if (!string.IsNullOrEmpty(data.Path))
					{
						// Bound to SelectedDate with Mode and validation flags taken from the Term
						// by GenerateBinding.
						Binding bind = GenerateBinding(data);
						conDate.SetBinding(DatePicker.SelectedDateProperty, bind);
					}



                    // 幅、マージン を設定
                    // dataに対して文字列探索
                    // 設定文字列の取得
                    if (data.大きさ.Contains(tgtWordW))
                    {
                        // Width:-1 or Width:Auto sizes picker and holder to content; a number
                        // fixes the picker's width and minimum width.
                        string values = GetParametaValue(data, tgtWordW);
                        if (values == "-1" || values == "Auto")
                        {
                            conDate.Width = double.NaN;
                            stPanel.Width = double.NaN;
                        }
                        else
                        {
                            int i;
                            if (int.TryParse(values, out i))
                            {
                                try
                                {
                                    conDate.Width = i;
                                    conDate.MinWidth = i;
                                }
                                catch (Exception)
                                {
                                    Console.WriteLine("エラー：ControlAddWithStackPanel");
                                }
                            }

                        }
                    }

                    if (data.大きさ.Contains(tgtWordC))
                    {
                        string values = GetParametaValue(data, tgtWordC);

                        try
                        {
                            double[] marginValues = GetMargin(values);
                            conDate.Margin = new Thickness(marginValues[0], marginValues[1], marginValues[2], marginValues[3]);
                        }
                        catch (Exception)
                        {
                            Console.WriteLine("Error : WindowGenerateの時、DatepickerのMargin");
                        }
                    }


                    // The Term's formatting is layered over the size style chosen above.
                    Style tmpStyleDate = conDate.Style;

                    SetStyleToDatePicker(conDate, data, tmpStyleDate);

                    // Same order as for decimal boxes: the setting may turn the IME off, then
                    // SetIMEMode may override it.
                    if (SettingInfo.GetInstance.IsInputMethodDisabledDateNumeric)
                    {
                        System.Windows.Input.InputMethod.SetIsInputMethodEnabled(conDate, !SettingInfo.GetInstance.IsInputMethodDisabledDateNumeric);
                    }
					SetIMEMode(data, conDate);


					UnregisterNameInGrid(conDate.Name);

					//datePickerから呼ばれているウインドウが何かによってハンドラを変える
					if (newGroupUC != null)
					{
						// Date validation errors go to the first non-null host in the order group
						// ledger, person, group memo, info A, info B.
						conDate.DateValidationError += new EventHandler<DatePickerDateValidationErrorEventArgs>(newGroupUC.DatePicker_DateValidationError);
					}
					else if (newPersonW != null)
					{
						conDate.DateValidationError += new EventHandler<DatePickerDateValidationErrorEventArgs>(newPersonW.DatePicker_DateValidationError);
					}
					else if (newGroupMemoW != null)
					{
						conDate.DateValidationError += new EventHandler<DatePickerDateValidationErrorEventArgs>(newGroupMemoW.DatePicker_DateValidationError);
					}
					else if (newInfoAWindow != null)
					{
						conDate.DateValidationError += new EventHandler<DatePickerDateValidationErrorEventArgs>(newInfoAWindow.DatePicker_DateValidationError);
					}
					else if (newInfoBWindow != null)
					{
						conDate.DateValidationError += new EventHandler<DatePickerDateValidationErrorEventArgs>(newInfoBWindow.DatePicker_DateValidationError);
					}


                    // 登録する
                    UnregisterNameInGrid(conDate.Name);
                    stPanel.Children.Add(conDate);
					if (!string.IsNullOrEmpty(conDate.Name))
					{
						stPanel.RegisterName(conDate.Name, conDate);
					}
					break;

				case "CheckBox":
					CheckBox conChk = new CheckBox() { };

					if (!string.IsNullOrEmpty(data.inputCtrlName))
					{
						conChk.Name = data.inputCtrlName;
					}

					// 元スタイルのリソースを指定
					conChk.Style = (Application.Current.FindResource("cbNoml") as Style);

					//ロックのリソース参照
					conChk.SetResourceReference(UIElement.IsHitTestVisibleProperty, "IsLockCombo");
					// Hit testing and tab stop both follow the IsLockCombo resource, so the lock
					// state can stop clicks and tabbing on the box.
					conChk.SetResourceReference(Control.IsTabStopProperty, "IsLockCombo");

					// チェックボックスへのバインディング
					if (!string.IsNullOrEmpty(data.Path))
					{
						Binding bind = GenerateBinding(data);
						// Bound to IsChecked with Mode and validation flags from the Term.
						conChk.SetBinding(ToggleButton.IsCheckedProperty, bind);
					}

					// This switch sets the final base style, replacing the cbNoml assigned above.
					switch (data.大きさ)
					{
						case string x when x.Contains("Size:大"):

							conChk.Style = (Application.Current.FindResource("cbLong") as Style);
							break;
						case string x when x.Contains("Size:小"):
							conChk.Style = (Application.Current.FindResource("cbShort") as Style);
							break;
						default:
							conChk.Style = (Application.Current.FindResource("cbNoml") as Style);

							break;
					}

					// 幅、マージン を設定
					// dataに対して文字列探索
					// 設定文字列の取得
					const string tgtWord2 = "Width:";
					if (data.大きさ.Contains(tgtWord2))
					{
						// Width:-1 or Width:Auto sizes box and holder to content; a number fixes
						// the check box's width and minimum width.
						string values = GetParametaValue(data, tgtWord2);
                        if (values == "-1" || values == "Auto")
                        {
                            conChk.Width = double.NaN;
                            stPanel.Width = double.NaN;
                        }
                        else
                        {
                            int i;
                            if (int.TryParse(values, out i))
                            {
                                try
                                {
                                    conChk.Width = i;
                                    conChk.MinWidth = i;
                                }
                                catch (Exception)
                                {
                                    Console.WriteLine("エラー：ControlAddWithStackPanel");
                                }
                            }
                        }
                    }

                    if (data.大きさ.Contains(tgtWordC))
                    {
                        string values = GetParametaValue(data, tgtWordC);

                        try
                        {
                            double[] marginValues = GetMargin(values);
                            conChk.Margin = new Thickness(marginValues[0], marginValues[1], marginValues[2], marginValues[3]);
                        }
                        catch (Exception)
                        {
                            Console.WriteLine("Error : WindowGenerateの時、CoboboxのMargin");
                        }
                    }


           
					Style tmpStyle3 = conChk.Style;

                    // The Term's formatting is layered over the size style chosen above.
                    SetStyleToCheckBox(conChk, data, tmpStyle3);

                    UnregisterNameInGrid(conChk.Name);


                    // 登録する
                    stPanel.Children.Add(conChk);
					if (!string.IsNullOrEmpty(conChk.Name))
					{
						stPanel.RegisterName(conChk.Name, conChk);
					}
					break;
			}//終了 switch (data.CtrlType)



			//　表示設定
			switch (data.表示)
			{
				// 無効 hides the whole item but keeps its space (Hidden); 非表示 removes it from layout
				// (Collapsed); any other value leaves it visible.
				case "無効":
					stPanel.Visibility = Visibility.Hidden;
					break;
				case "非表示":
					stPanel.Visibility = Visibility.Collapsed;
					break;
			}


			// URL, Email and SNS fields get a 50 by 25 action button after the input, each wired
			// to a newGroupUC handler.
			if(data.出力用名称 == "URL")
			{
				Button btnUrl = new Button
				{
					Width = 50,
					Height = 25,
					Margin = new Thickness(5, 0, 0, 0),
					Content = "開く"
				};

				btnUrl.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);

				//btnUrlにURLを開くメソッドを追加する
				btnUrl.Click += new RoutedEventHandler(newGroupUC.URLを開くBtn_Click);

				stPanel.Children.Add(btnUrl);
			}

			if (data.出力用名称 == "Email")
			{
				Button btnMail = new Button
				{
					Width = 50,
					Height = 25,
					Margin = new Thickness(5, 0, 0, 0),
					Content = "送る"
				};

				btnMail.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);

				//btnMailにメールソフトを開くメソッドを追加する
				btnMail.Click += new RoutedEventHandler(newGroupUC.メールを送るBtn_Click);

				stPanel.Children.Add(btnMail);
			}

			if (data.出力用名称 == "SNS")
			{
				Button btnMail = new Button
				{
					Width = 50,
					Height = 25,
					Margin = new Thickness(5, 0, 0, 0),
					Content = "開く"
				};

				btnMail.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);

				//SNSを開くメソッドを追加する
				btnMail.Click += new RoutedEventHandler(newGroupUC.SNSを開くBtn_Click);

				stPanel.Children.Add(btnMail);
			}

			// The postal code field gets two buttons: 〒 for fetching the address and 地図 for a map,
			// both wired to newGroupUC.
			if (data.出力用名称 == "郵便番号")
			{
				Button btnPost = new Button
				{
					Width = 30,
					Height = 25,
					Margin = new Thickness(5, 0, 0, 0),
					Content = "〒",
					FontSize = 12
				};

				btnPost.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);
				btnPost.ToolTip = "インターネットに繋がっている時に取得できます。";


				//btnPostに住所を取得するメソッドを追加する
				btnPost.Click += new RoutedEventHandler(newGroupUC.住所取得Btn_Click);

				stPanel.Children.Add(btnPost);


				Button btnMap = new Button
				{
					Width = 50,
					Height = 25,
					Margin = new Thickness(15, 0, 0, 0),
					Content = "地図",
					FontSize = 12
				};

				btnMap.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);


				//btnMapに地図を開くメソッドを追加する
				btnMap.Click += new RoutedEventHandler(newGroupUC.地図Btn_Click);

				stPanel.Children.Add(btnMap);

			}

		}//End Of　ControlAddWithStackPanel
	




		/// <summary>
		/// DockPanel layout for Terms whose 大きさ contains Option:可変: a label, then, for TextBox
		/// Terms only, a text box added last, which fills the remaining space unless the dcNoml
		/// style turns LastChildFill off. Other control types get only the label.
		/// </summary>
		public void ControlAddWithDockPanel(ref DockPanel dcPanel, Term data)
		{
			const string tgtWordH = "Height:";

			dcPanel.Style = (Application.Current.FindResource("dcNoml") as Style);

			//ラベルコントロールを作る　
			Label conLabel = new Label();
			conLabel.Style = (Application.Current.FindResource("lbNoml") as Style);
			conLabel.Content = data.用語;

			// ラベルアイテムをDockに登録する
			dcPanel.Children.Add(conLabel);


			//★CtrlTtpeTextBox
			if (data.CtrlType == "TextBox")
			{
				TextBox conTxt = new TextBox();

				if (!string.IsNullOrEmpty(data.inputCtrlName))
				{
					conTxt.Name = data.inputCtrlName;
				}

				// 大きさのスタイルを当てる
				if (data.大きさ.Contains("Size:大"))
				{
					// Size keys pick area styles here: txAreaBig, txAreaSmall or txArea.
					conTxt.Style = (Application.Current.FindResource("txAreaBig") as Style);
				}
				else if (data.大きさ.Contains("Size:小"))
				{
					conTxt.Style = (Application.Current.FindResource("txAreaSmall") as Style);
				}
				else
				{
					conTxt.Style = (Application.Current.FindResource("txArea") as Style);
				}



				// メモコントロールテキストへのバインディング
				if (!string.IsNullOrEmpty(data.Path))
				{
					// Unlike the StackPanel path, decimal Terms are bound directly here too, and
					// no SetTrigger formatting is added.
					Binding bind = GenerateBinding(data);

					SetConverter(data, bind);

					conTxt.SetBinding(TextBox.TextProperty, bind);
				}


				if (data.IsReadOnlyPropertyLock連動)
				{
					// IsReadOnly を IsLock リソースに連動させてロック状態を監視
					conTxt.SetResourceReference(TextBox.IsReadOnlyProperty, "IsLock");
				}



				// 高さ、マージン を設定
				// dataに対して文字列探索
				// 設定文字列の取得
				if (data.大きさ.Contains(tgtWordH))
				{
					string values = GetParametaValue(data, tgtWordH);

					// Height:-1 or Height:Auto sizes box and panel to content; a number fixes
					// both; any Height: key then ends on the txArea style.
					if (values == "-1" || values == "Auto")
					{
						conTxt.Height = double.NaN;
						dcPanel.Height = double.NaN;
					}
					else
					{
						int i;
						if (int.TryParse(values, out i))
						{
							try
							{
								conTxt.Height = i;
								conTxt.MinHeight = i;
								dcPanel.Height = i;
							}
							catch (Exception)
							{
								Console.Write("エラー：ControlAddWithDockPanel");
							}
						}
					}

					conTxt.Style = (Application.Current.FindResource("txArea") as Style);
				}

				const string tgtWordC = "Margin:";
				if (data.大きさ.Contains(tgtWordC))
				{
					string values = GetParametaValue(data, tgtWordC);

					try
					{
						double[] marginValues = GetMargin(values);
						// Margin text follows GetMargin's one, two or four value forms; a parse
						// error is caught and only logged.
						conTxt.Margin = new Thickness(marginValues[0], marginValues[1], marginValues[2], marginValues[3]);
					}
					catch (Exception)
					{
						Console.WriteLine("Error : WindowGenerateの時、TextboxのMargin");
					}
				}

				// Formatting, IME and name registration follow the same order as in the StackPanel
				// path, with registration after the box joins the panel.
				Style tmpStyle = conTxt.Style;

                SetStyleToTextBox(conTxt, data, tmpStyle);

                SetIMEMode(data, conTxt);

                UnregisterNameInGrid(conTxt.Name);

                dcPanel.Children.Add(conTxt);

				if (!string.IsNullOrEmpty(conTxt.Name))
				{
					dcPanel.RegisterName(conTxt.Name, conTxt);
				}
			}






			// Same visibility rule as the StackPanel path: 無効 keeps the space, 非表示 removes it.
			switch (data.表示)
			{
				case "無効":
					dcPanel.Visibility = Visibility.Hidden;
					break;
				case "非表示":
					dcPanel.Visibility = Visibility.Collapsed;
					break;
				default:
					break;
			}
		} // End Of　ControlAddWithDockPanel



		/// <summary>
		/// Picks the binding converter from TermExData.ConverterType: FormedTel and
		/// FormedPostalCode get their own converters, WithParameter passes
		/// TermExData.ConverterParameter to GeneralConverter, and any other type except NoControl
		/// passes its own enum name as the parameter, so a type named X gives ConverterParameter
		/// "X".
		/// </summary>
		static void SetConverter(Term data, Binding bind)
		{
			// コンバーターがある場合はそれを適応する
			if (data.TermExData?.ConverterType != ConverterTypes.NoControl)
			{
				if (data.TermExData.ConverterType == ConverterTypes.FormedTel)
				{
					TelToFormedTelConverter tmpConverter = new TelToFormedTelConverter();
					bind.Converter = tmpConverter;
				}
				else if (data.TermExData.ConverterType == ConverterTypes.FormedPostalCode)
				{
					FormedPostalCodeConverter tmpConverter = new FormedPostalCodeConverter();
					bind.Converter = tmpConverter;
				}
				else if (data.TermExData.ConverterType == ConverterTypes.WithParameter)
				{
					GeneralConverter tmpConverter = new GeneralConverter();
					bind.ConverterParameter = data.TermExData.ConverterParameter;
					bind.Converter = tmpConverter;
				}
				else
				{
					GeneralConverter tmpConverter = new GeneralConverter();
					bind.ConverterParameter = data.TermExData.ConverterType.ToString();
					bind.Converter = tmpConverter;
				}
			}
		}

		/// <summary>
		/// Applies TermExData.IMEType to a text box or date picker. Inherit leaves IME settings
		/// untouched; Disable turns IME off and stops; every other type first turns IME on, and
		/// NoControl stops there while the rest also set a preferred state and conversion mode.
		/// </summary>
		static void SetIMEMode(Term data, DependencyObject control)
		{
			// IMEの設定がある場合はそれを適用する
			if (data.TermExData?.IMEType != IMETypes.Inherit)
			{

				if (data.TermExData.IMEType == IMETypes.Disable)
				{
					System.Windows.Input.InputMethod.SetIsInputMethodEnabled(control, false);
					return;
				}

				
				//　一旦、IMEを有効にして、個別処理するか、もしくは無設定になるというのが、IMETypes.NoControl.以下の条件
				System.Windows.Input.InputMethod.SetIsInputMethodEnabled(control, true);

				switch (data.TermExData.IMEType)
				{
					case IMETypes.Inherit:
					case IMETypes.NoControl:
					case IMETypes.Disable:
						break;

					case IMETypes.On:
						System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.On);
						break;

					case IMETypes.Off:
						System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.Off);
						break;

					case IMETypes.Hiragana:
						System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.On);
						// Hiragana: IME on with native characters in full width.
						System.Windows.Input.InputMethod.SetPreferredImeConversionMode(control, ImeConversionModeValues.Native | ImeConversionModeValues.FullShape);
						break;

					case IMETypes.Katakana:
						System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.On);
						// Katakana: IME on with full-width katakana.
						System.Windows.Input.InputMethod.SetPreferredImeConversionMode(control, ImeConversionModeValues.Katakana | ImeConversionModeValues.FullShape);
						break;

					case IMETypes.AlphaFull:
						System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.On);
						System.Windows.Input.InputMethod.SetPreferredImeConversionMode(control, ImeConversionModeValues.FullShape | ImeConversionModeValues.Alphanumeric);
						break;

					case IMETypes.KatakanaHalf:
						System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.On);
						// No FullShape flag here, so this asks for half-width katakana.
						System.Windows.Input.InputMethod.SetPreferredImeConversionMode(control, ImeConversionModeValues.Native | ImeConversionModeValues.Katakana);
						break;

					case IMETypes.Alpha:
						System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.On);
						System.Windows.Input.InputMethod.SetPreferredImeConversionMode(control, ImeConversionModeValues.Alphanumeric);
						break;

					case IMETypes.Auto:
						// Auto: IME off for date pickers and for names containing 数値 or 計算値;
						// otherwise the same as the Hiragana case.
						if (data.CtrlType == "DatePicker" || data.出力用名称.Contains("数値") || data.出力用名称.Contains("計算値"))
						{
							System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.Off);
						}
						else
						{
							System.Windows.Input.InputMethod.SetPreferredImeState(control, InputMethodState.On);
							System.Windows.Input.InputMethod.SetPreferredImeConversionMode(control, ImeConversionModeValues.Native | ImeConversionModeValues.FullShape);
						}
						break;
				}
			}
		}



		/// <summary>
		/// string型の 3、 3,1、 3,1,2,3 のような書式を分解してdouble型の配列にする
		/// </summary>
		/// <param name="value">書式</param>
		/// <returns></returns>
		static private double[] GetMargin(string value)
		{
			// Splits margin text into the four Thickness values left, top, right, bottom. "3"
			// gives 3,3,3,3; "3,1" gives 3,1,3,1; "3,1,2,4" is used as is. Any other count, such
			// as three parts, leaves all four at 0; a non-numeric part makes double.Parse throw,
			// which callers catch and log.
			double[] ret = new double[4];

			string[] strArray = value.Split(',');

			if (strArray.Length == 1)
			{
				ret[0] = double.Parse(strArray[0]);
				ret[1] = ret[0];
				ret[2] = ret[0];
				ret[3] = ret[0];
			}
			else if (strArray.Length == 4)
			{
				ret[0] = double.Parse(strArray[0]);
				ret[1] = double.Parse(strArray[1]);
				ret[2] = double.Parse(strArray[2]);
				ret[3] = double.Parse(strArray[3]);
			}
			else if (strArray.Length == 2)
			{
				ret[0] = double.Parse(strArray[0]);
				ret[1] = double.Parse(strArray[1]);
				ret[2] = ret[0];
				ret[3] = ret[1];
			}

			return ret;
		}




		/// <summary>
		/// Returns the value after tgtWord in 大きさ, ending at the first "|" if the rest contains
		/// one, else at the first CRLF, else at the end. The start is handed to the Mid helper as
		/// key index plus key length plus 1. It has no not-found guard, so callers test Contains
		/// first.
		/// </summary>
		static private string GetParametaValue(Term data, string tgtWord)
		{	
			string sizeStrTmp = data.大きさ.Mid(data.大きさ.IndexOf(tgtWord) + tgtWord.Length + 1);

			int indexOfLF = sizeStrTmp.IndexOf("\r\n");
            int indexOfLine = sizeStrTmp.IndexOf("|");

            string result;
			if (indexOfLF == -1 && indexOfLine == -1)
            {
				result = sizeStrTmp;
			}
			else if(indexOfLine != -1)
            {
				// When both separators occur, the "|" decides even if a CRLF comes before it.
				result = sizeStrTmp.Left(indexOfLine);
			}
			else
            {
				result = sizeStrTmp.Left(indexOfLF);
			}
      

			return result;
		}

		/// <summary>
		/// Same extraction over Term.Style, but a missing key returns an empty string, which
		/// callers read as "not given".
		/// </summary>
		static private string GetParametaValueStyle(Term data, string tgtWord)
		{
			var index = data.Style.IndexOf(tgtWord);

			if (index == -1)
			{
				return "";
			}

			string sizeStrTmp = data.Style.Mid(index + tgtWord.Length + 1);

			int indexOfLF = sizeStrTmp.IndexOf("\r\n");
			int indexOfLine = sizeStrTmp.IndexOf("|");

			string result;
			if (indexOfLF == -1 && indexOfLine == -1)
			{
				result = sizeStrTmp;
			}
			else if (indexOfLine != -1)
			{
				result = sizeStrTmp.Left(indexOfLine);
			}
			else
			{
				result = sizeStrTmp.Left(indexOfLF);
			}


			return result;
		}


		/// <summary>
		/// Removes a name from the scope reached through tgtRootGrid when present, so a later
		/// RegisterName of the same name does not throw; null or empty names are ignored.
		/// </summary>
		void UnregisterNameInGrid(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
				return;
            }

            if (tgtRootGrid.FindName(name) != null)
            {
				tgtRootGrid.UnregisterName(name);
			}
		}


		/// <summary>
		/// Builds a binding from Term fields: ElementName only when given, so otherwise the
		/// DataContext is the source; Path when given; Mode from its text, where unknown or empty
		/// text keeps the default mode; and both validation flags.
		/// </summary>
		private Binding GenerateBinding(Term data)
		{
			Binding bind = new Binding();



			//エレメント(SourceContainerId)が指定されていなければ、コード上のプロパティ
			if (!string.IsNullOrEmpty(data.ElementName))
			{
				bind.ElementName = data.ElementName;
			}


			//プロパティの指定（プロパティが指定されていなければ、エレメントオブジェクトを取得する）
			if (!string.IsNullOrEmpty(data.Path))
			{
				bind.Path = new PropertyPath(data.Path);
			}


			//バインディングモード
			switch (data.Mode)
			{
				case "TwoWay":
					bind.Mode = BindingMode.TwoWay;
					break;
				case "OneTime":
					bind.Mode = BindingMode.OneTime;
					break;
				case "OneWayToSource":
					bind.Mode = BindingMode.OneWayToSource;
					break;
				case "OneWay":
					bind.Mode = BindingMode.OneWay;
					break;
				default:
					break;
			}


			//入力エラー（バリデーション時）
			bind.NotifyOnValidationError = data.NotifyOnValidationError;
			bind.ValidatesOnExceptions = data.ValidatesOnExceptions;


			if (data.DataType == "double" || data.DataType == "decimal")
			{
				// For double and decimal data a null source shows as an empty box, and emptying
				// the box sends null back in two-way bindings.
				bind.TargetNullValue = "";
			}



			return bind;
		}


		/// <summary>
		/// Bottom button bar, 40 high, its negative side margins pulling it 10 beyond each side. 削除
		/// is always added; 移動 and 複製 only without a person host and when their settings are on;
		/// 閉じる and 登録 sit on the right.
		/// </summary>
		void AddBottomDock(ref DockPanel dockpanel)
		{
			// 一番下のドック作成
			DockPanel dockBottom = new DockPanel()
			{
				Height = 40
			};



			DockPanel.SetDock(dockBottom, Dock.Bottom);
			dockBottom.Margin = new Thickness(-10, 0, -10, 0);
			dockBottom.Background = new SolidColorBrush(Colors.White);
			dockpanel.Children.Add(dockBottom);

			// 削除ボタン追加
			Button btnDelete = new Button()
			{
				Width = 75,
				Height = 30,
				Margin = new Thickness(7, 5, 14, 5),
				Content = "削除"
			};


			btnDelete.Name = "削除Button";
			btnDelete.Style = (Application.Current.FindResource("redButton") as Style);
			// Enabled state follows the IsEnableロック resource live; 登録 instead follows
			// IsEnable追加レコード.
			btnDelete.SetResourceReference(UIElement.IsEnabledProperty, "IsEnableロック");



			Button btnMove = null;
			Button btnDup = null;
			
			// The person host gets neither move nor duplicate button, whatever the settings say.
			if (newPersonW == null)
            {
				if (SettingInfo.GetInstance.IsShowMoveButton)
				{
					btnMove = new Button()
					{
						Width = 75,
						Height = 30,
						Margin = new Thickness(7, 5, 5, 5),
						Content = "移動"
					};
					btnMove.Name = Global.MoveButtonName;
					btnMove.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);
					btnMove.SetResourceReference(UIElement.IsEnabledProperty, "IsEnableロック");
				}

				if (SettingInfo.GetInstance.IsShowDuplicateButton)
				{
					btnDup = new Button()
					{
						Width = 75,
						Height = 30,
						Margin = new Thickness(7, 5, 5, 5),
						Content = "複製"
					};
					btnDup.Name = Global.DuplicateButtonName;
					btnDup.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);
					btnDup.SetResourceReference(UIElement.IsEnabledProperty, "IsEnableロック");
				}
			}



			Button btnClose = new Button()
			{
				Width = 75,
				Height = 30,
				Margin = new Thickness(5, 5, 8, 5),
				Content = "閉じる",
				HorizontalAlignment = HorizontalAlignment.Right
			};
			btnClose.Name = "閉じるButton";
			btnClose.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);

			Button btnApply = new Button()
			{
				Width = 75,
				Height = 30,
				Margin = new Thickness(5, 5, 8, 5),
				Content = "登録",
				HorizontalAlignment = HorizontalAlignment.Right
			};
			btnApply.Name = "登録Button";
			btnApply.Style = (Application.Current.FindResource("FlatOutlinedButton") as Style);
			btnApply.SetResourceReference(UIElement.IsEnabledProperty, "IsEnable追加レコード");


			// Stale names are removed before the buttons are registered on the bar below; the move
			// and duplicate names are touched only when their settings are on.
			UnregisterNameInGrid("削除Button");
			if (SettingInfo.GetInstance.IsShowMoveButton)
			{
				UnregisterNameInGrid(Global.MoveButtonName);
			}
			if (SettingInfo.GetInstance.IsShowDuplicateButton)
			{
				UnregisterNameInGrid(Global.DuplicateButtonName);
			}
			UnregisterNameInGrid("閉じるButton");
			UnregisterNameInGrid("登録Button");



			// The first non-null host among person, group memo, info A and info B wires the
			// buttons; the move and duplicate checks repeat the settings used to create them, so
			// those buttons exist when wired.
			if (newPersonW != null)    //個人台帳から呼び出され
			{
				btnDelete.Click += new RoutedEventHandler(newPersonW.削除Button_Click);
				btnClose.Click += new RoutedEventHandler(newPersonW.閉じるButton_Click);
				btnApply.Click += new RoutedEventHandler(newPersonW.登録Button_Click);
			}
			else if (newGroupMemoW != null) //団体メモ編集から呼び出され
			{
				btnDelete.Click += new RoutedEventHandler(newGroupMemoW.削除Button_Click);
				if (SettingInfo.GetInstance.IsShowMoveButton)
				{
					btnMove.Click += new RoutedEventHandler(newGroupMemoW.MoveButton_Click);
				}
				if (SettingInfo.GetInstance.IsShowDuplicateButton)
				{
					btnDup.Click += new RoutedEventHandler(newGroupMemoW.DuplicateButton_Click);
				}

				btnClose.Click += new RoutedEventHandler(newGroupMemoW.閉じるButton_Click);
				btnApply.Click += new RoutedEventHandler(newGroupMemoW.登録Button_Click);
			}
			else if (newInfoAWindow != null)    //情報A編集から呼び出され
			{
				btnDelete.Click += new RoutedEventHandler(newInfoAWindow.削除Button_Click);
				if (SettingInfo.GetInstance.IsShowMoveButton)
				{
					btnMove.Click += new RoutedEventHandler(newInfoAWindow.MoveButton_Click);
				}
				if (SettingInfo.GetInstance.IsShowDuplicateButton)
				{
					btnDup.Click += new RoutedEventHandler(newInfoAWindow.DuplicateButton_Click);
				}
				btnClose.Click += new RoutedEventHandler(newInfoAWindow.閉じるButton_Click);
				btnApply.Click += new RoutedEventHandler(newInfoAWindow.登録Button_Click);
			}
			else if (newInfoBWindow != null)    //情報B編集から呼び出され
			{
				btnDelete.Click += new RoutedEventHandler(newInfoBWindow.削除Button_Click);
				if (SettingInfo.GetInstance.IsShowMoveButton)
				{
					btnMove.Click += new RoutedEventHandler(newInfoBWindow.MoveButton_Click);
				}
				if (SettingInfo.GetInstance.IsShowDuplicateButton)
				{
					btnDup.Click += new RoutedEventHandler(newInfoBWindow.DuplicateButton_Click);
				}
				btnClose.Click += new RoutedEventHandler(newInfoBWindow.閉じるButton_Click);
				btnApply.Click += new RoutedEventHandler(newInfoBWindow.登録Button_Click);
			}


			// 削除ボタンを配置
			DockPanel.SetDock(btnDelete, Dock.Left);
			// Buttons join the bar before RegisterName so a name scope can be found for them.
			dockBottom.Children.Add(btnDelete);            //登録
			dockBottom.RegisterName("削除Button", btnDelete);
			
			if (newPersonW == null)
            {
				if (SettingInfo.GetInstance.IsShowMoveButton)
				{
					DockPanel.SetDock(btnMove, Dock.Left);
					dockBottom.Children.Add(btnMove);            //登録
					dockBottom.RegisterName(Global.MoveButtonName, btnMove);
				}

				if (SettingInfo.GetInstance.IsShowDuplicateButton)
				{
					DockPanel.SetDock(btnDup, Dock.Left);
					dockBottom.Children.Add(btnDup);            //登録
					dockBottom.RegisterName(Global.DuplicateButtonName, btnDup);
				}
			}


			// 閉じるボタンを配置
			DockPanel.SetDock(btnClose, Dock.Right);
			// Right-docked children stack from the right edge in add order, so 閉じる is rightmost
			// and 登録 sits to its left; as the last child 登録 gets the leftover space, and its fixed
			// width and right alignment keep it beside 閉じる.
			dockBottom.Children.Add(btnClose);            //登録
			dockBottom.RegisterName("閉じるButton", btnClose);

			// 登録ボタンを配置
			DockPanel.SetDock(btnApply, Dock.Right);
			dockBottom.Children.Add(btnApply);            //登録
			dockBottom.RegisterName("登録Button", btnApply);
		}

		/// <summary>
		/// A 10-high strip at the top in the same color as the form area.
		/// </summary>
		void AddTopDock(ref DockPanel dockpanel)
		{	
		// 一番上のドック作成
		DockPanel dockTop = new DockPanel()   
			{
				Height = 10.00
			};
			DockPanel.SetDock(dockTop, Dock.Top);
			dockTop.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(wrapPanelBackground);
			dockpanel.Children.Add(dockTop);
		}


		/// <summary>
		/// Sets lock behavior, name, items and bindings for a combo. Items come by reflection from
		/// a static CategoryLists property named 内部名称 plus "List", so Category300 reads
		/// CategoryLists.Category300List; with no such property the combo is left without items or
		/// binding.
		/// </summary>
		private void AddComboBox(ref ComboBox cbox, Term data)
		{

			// Starts editable; each branch below then sets the final IsEditable.
			cbox.IsEditable = true;

			//コンボボックスのロック状態を取得
			cbox.SetResourceReference(ComboBox.IsHitTestVisibleProperty, "IsLockCombo");
			// Read-only follows IsLock, while hit testing and tab stop follow IsLockCombo.
			cbox.SetResourceReference(ComboBox.IsReadOnlyProperty, "IsLock");
			cbox.SetResourceReference(Control.IsTabStopProperty, "IsLockCombo");
			


			//　すべてのコンボにかかわらず　↑


			// コンボボックス名を付ける
			if (!string.IsNullOrEmpty(data.inputCtrlName))
			{
				cbox.Name = data.inputCtrlName;
			}


			Type tType = typeof(CategoryLists);
			PropertyInfo tProp = tType.GetProperty($"{data.内部名称}List");

			if (tProp == null)
			{
				return;
			}

			// GetValue on a static property ignores its target argument.
			IList list = tProp.GetValue(tType, null) as IList;
			cbox.ItemsSource = list;

			// These four names bind Text to a property of the DataContext instead of binding an
			// ID; only 団体種別 ends up non-editable.
			if (data.内部名称 == "Category500")
			{
				cbox.DisplayMemberPath = "名前";
				cbox.SetBinding(ComboBox.TextProperty, new Binding("該当年"));  //データのContextに該当年度のプロパティがあり、同じContextに該当年度のComboBoxがあるのでこのようなバインドが可能。
				cbox.IsEditable = true;
				return;
			}

			if (data.内部名称 == "性別")
			{
				cbox.SetBinding(ComboBox.TextProperty, new Binding("性別"));
				cbox.IsEditable = true;
				return;
			}


            if (data.内部名称 == "団体種別")
            {
                cbox.SetBinding(ComboBox.TextProperty, new Binding("団体種別"));
                cbox.IsEditable = false;
                return;
            }

            if (data.内部名称 == "敬称")
            {
                cbox.SetBinding(ComboBox.TextProperty, new Binding("敬称"));
                cbox.IsEditable = true;
                return;
            }



            // Default case: SelectedValue is bound to 内部名称 plus "ID", such as Category300ID,
            // matched against each item's ID while 名前 is shown, and typing is turned off.
            cbox.SetBinding(Selector.SelectedValueProperty, new Binding(data.内部名称 + "ID"));
			cbox.SelectedValuePath = "ID";
			cbox.DisplayMemberPath = "名前";
			cbox.IsEditable = false;
		}



		/// <summary>
		/// Replaces the text box style with one based on baseStyle whose setter binds Text to
		/// pathString with the Term's StringFormat, plus a DataTrigger that swaps in "{0:#,0.####}"
		/// while the box has focus. Example: 1234.5 shows as "1,234.5" while focused. A style
		/// setter loses to a local value, which is why decimal Terms get no local Text binding.
		/// </summary>
		void SetTrigger(TextBox txtBox, Term term, string pathString, string stringFormat, Style baseStyle)
		{
			var style = new Style(typeof(TextBox),
									  baseStyle);
			style.Setters.Add(CreateSetter(new PropertyPath(pathString), term, stringFormat));

			// The trigger reads the box's own IsFocused through a binding whose Source is the box.
			var binding = new Binding() { Path = new PropertyPath("(0)", UIElement.IsFocusedProperty), Source = txtBox };
			DataTrigger dataTrigger = new DataTrigger() { Binding = binding, Value = true };
			dataTrigger.Setters.Add(CreateSetter(new PropertyPath(pathString), term, "{0:#,0.####}"));
			style.Triggers.Add(dataTrigger);

			txtBox.Style = style;
		}


		/// <summary>
		/// Text binding for a style setter: TwoWay unless 出力用名称 contains 計算値, which makes it
		/// OneWay, with data-error validation and null shown as empty. A null stringFormat keeps
		/// the value unformatted.
		/// </summary>
		static Setter CreateSetter(PropertyPath path, Term term, string stringFormat = null)
		{
			var binding = new Binding()
			{
				ValidatesOnDataErrors = true,
				Mode = term.出力用名称.Contains("計算値") ? BindingMode.OneWay : BindingMode.TwoWay,
				Path = path,
				TargetNullValue = string.Empty,
			};


			if (stringFormat != null)
			{
				binding.StringFormat = stringFormat;
			}


            return new Setter(TextBox.TextProperty, binding);
		}



		/// <summary>
		/// Layers the Term's detail formatting over baseStyle when TermExData allows it; otherwise
		/// the box keeps its style. Foreground and TextAlignment are always set; Background is
		/// skipped when Transparent so the base color stays; font family, size and line height only
		/// when non-null or non-zero; bold only when flagged.
		/// </summary>
		private void SetStyleToTextBox(TextBox txtBox, Term term, Style baseStyle)
		{
			if(term == null || term.TermExData == null || term.TermExData.IsAvailableDetailFormatting == false)
            {
				return;
            }

			// Style変更処理
			var style = new Style(typeof(TextBox), baseStyle);

			// 文字色コントロール
			style.Setters.Add(new Setter(TextBox.ForegroundProperty, term.TermExData.ForgroundBrush));	//スタイルを変更するコントロール、データ

			// 背景色。背景色がNone（透明）の場合は設定しないで、スタイルを引き継がせる
			if (term.TermExData.Background != Colors.Transparent)
			{
				style.Setters.Add(new Setter(TextBox.BackgroundProperty, term.TermExData.BackgroundBrush));
			}

			// フォント
			if (term.TermExData.FontFamily != null)
			{
				style.Setters.Add(new Setter(TextBox.FontFamilyProperty, term.TermExData.FontFamily));
			}

			// フォントサイズ
			if (term.TermExData.FontSizeDetail != 0)
			{
				style.Setters.Add(new Setter(TextBox.FontSizeProperty, term.TermExData.FontSizeDetail));
			}

			// ボールド
			if (term.TermExData.IsBold)
			{
				style.Setters.Add(new Setter(TextBox.FontWeightProperty, FontWeights.Bold));
			}

			// 行間
			if (term.TermExData.LineHeight != 0)
			{
				style.Setters.Add(new Setter(TextBlock.LineHeightProperty, term.TermExData.LineHeight));
			}

			// テキスト回り込み
			style.Setters.Add(new Setter(TextBox.TextAlignmentProperty, term.TermExData.TextAlignment));

			// ツールチップ
			if (!string.IsNullOrEmpty(term.TermExData.ToolTip))
			{
				style.Setters.Add(new Setter(TextBox.ToolTipProperty, term.TermExData.ToolTip));
			}

			// A new style based on the old one is assigned, because a style already in use cannot
			// take new setters.
			txtBox.Style = style;
		}



		/// <summary>
		/// Same layering as SetStyleToTextBox for a combo box, without line height or text
		/// alignment.
		/// </summary>
		private void SetStyleToComboBox(ComboBox txtBox, Term term, Style baseStyle)
		{
			if (term == null || term.TermExData == null || term.TermExData.IsAvailableDetailFormatting == false)
			{
				return;
			}

			// Style変更処理
			var style = new Style(typeof(ComboBox), baseStyle);

			// 文字色コントロール
			style.Setters.Add(new Setter(ComboBox.ForegroundProperty, term.TermExData.ForgroundBrush));	//スタイルを変更するコントロール、データ

            // 背景色。背景色がNone（透明）の場合は設定しないで、スタイルを引き継がせる
            if (term.TermExData.Background != Colors.Transparent)
            {
                style.Setters.Add(new Setter(ComboBox.BackgroundProperty, term.TermExData.BackgroundBrush));
            }

            // フォント
            if (term.TermExData.FontFamily != null)
			{
				style.Setters.Add(new Setter(ComboBox.FontFamilyProperty, term.TermExData.FontFamily));
			}

			// フォントサイズ
			if (term.TermExData.FontSizeDetail != 0)
			{
				style.Setters.Add(new Setter(ComboBox.FontSizeProperty, term.TermExData.FontSizeDetail));
			}

			// ボールド
			if (term.TermExData.IsBold == true)
			{
				style.Setters.Add(new Setter(ComboBox.FontWeightProperty, FontWeights.Bold));
			}

			// ツールチップ
			if (!string.IsNullOrEmpty(term.TermExData.ToolTip))
			{
				style.Setters.Add(new Setter(TextBox.ToolTipProperty, term.TermExData.ToolTip));
			}

			txtBox.Style = style;
		}


		/// <summary>
		/// Same layering for a date picker; the ComboBox-qualified properties are the shared
		/// Control properties, so they apply to a DatePicker too.
		/// </summary>
		private void SetStyleToDatePicker(DatePicker txtBox, Term term, Style baseStyle)
		{
			if (term == null || term.TermExData == null || term.TermExData.IsAvailableDetailFormatting == false)
			{
				return;
			}

			// Style変更処理
			var style = new Style(typeof(DatePicker), baseStyle);

			// 文字色コントロール
			style.Setters.Add(new Setter(ComboBox.ForegroundProperty, term.TermExData.ForgroundBrush));	//スタイルを変更するコントロール、データ

            // 背景色 ※DatePickerは特殊
            if (term.TermExData.Background != Colors.Transparent)
            {
                style.Setters.Add(new Setter(ComboBox.BackgroundProperty, term.TermExData.BackgroundBrush));
            }

            // フォント
            if (term.TermExData.FontFamily != null)
			{
				style.Setters.Add(new Setter(ComboBox.FontFamilyProperty, term.TermExData.FontFamily));
			}

			// フォントサイズ
			if (term.TermExData.FontSizeDetail != 0)
			{
				style.Setters.Add(new Setter(ComboBox.FontSizeProperty, term.TermExData.FontSizeDetail));
			}

			// ボールド
			if (term.TermExData.IsBold == true)
			{
				style.Setters.Add(new Setter(ComboBox.FontWeightProperty, FontWeights.Bold));
			}

			// ツールチップ
			if (!string.IsNullOrEmpty(term.TermExData.ToolTip))
			{
				style.Setters.Add(new Setter(TextBox.ToolTipProperty, term.TermExData.ToolTip));
			}

			txtBox.Style = style;
		}


		/// <summary>
		/// Same layering for a check box, again through the shared Control properties.
		/// </summary>
		private void SetStyleToCheckBox(CheckBox txtBox, Term term, Style baseStyle)
		{
			if (term == null || term.TermExData == null || term.TermExData.IsAvailableDetailFormatting == false)
			{
				return;
			}

			// Style変更処理
			var style = new Style(typeof(CheckBox), baseStyle);

			// 文字色コントロール
			style.Setters.Add(new Setter(ComboBox.ForegroundProperty, term.TermExData.ForgroundBrush));	//スタイルを変更するコントロール、データ

            // 背景色。背景色がNone（透明）の場合は設定しないで、スタイルを引き継がせる
            if (term.TermExData.Background != Colors.Transparent)
            {
                style.Setters.Add(new Setter(ComboBox.BackgroundProperty, term.TermExData.BackgroundBrush));
            }

            // フォント
            if (term.TermExData.FontFamily != null)
			{
				style.Setters.Add(new Setter(ComboBox.FontFamilyProperty, term.TermExData.FontFamily));
			}

			// フォントサイズ
			if (term.TermExData.FontSizeDetail != 0)
			{
				style.Setters.Add(new Setter(ComboBox.FontSizeProperty, term.TermExData.FontSizeDetail));
			}

			// ボールド
			if (term.TermExData.IsBold == true)
			{
				style.Setters.Add(new Setter(ComboBox.FontWeightProperty, FontWeights.Bold));
			}

			// ツールチップ
			if (!string.IsNullOrEmpty(term.TermExData.ToolTip))
			{
				style.Setters.Add(new Setter(TextBox.ToolTipProperty, term.TermExData.ToolTip));
			}

			txtBox.Style = style;
		}
	}
}
