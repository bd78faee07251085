/*
 * Defines a change-notifying record with a fixed set of generic slots: an id, 100 text columns,
 * and 20 each of decimal, integer, boolean, date, time and category-id columns, plus one period
 * column. The Column attribute maps each slot to a table column, and NotMapped keeps the helper
 * members out of the mapping. Every mapped slot except Id reads through TermUtils.GetValue and
 * writes through TermUtils.ValueForSet followed by SetField, and each passes its own integer key
 * and the entity itself. The text setters then announce the matching TextShort property, and the
 * Date1 setter keeps Period1 and the Base date in step with it. For the category slots,
 * ChangeItemSourceBinding stores a context and then raises a change for one CategoryNItems list,
 * so a bound view re-reads that list from CategoryUtils.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 情報エンティティ①／情報クラスを定義する。
    /// </summary>
    public class InfoX: InfoBase, InfoInterface, ISystemProperty
    {
        /// <summary>
        /// 【Uioのみ使用】「ⅰ更新用」の情報エンティティであるかどうかを定義する
        /// </summary>
        [NotMapped]
        public bool Check
        {
            // Returns the backing field directly. Unlike the numbered slots, no TermUtils key is
            // involved when this flag is read.
            get => _check;
            // Stored through SetField alone, with no ValueForSet pass and no dependent
            // notification, and the bool that SetField returns is discarded. NotMapped keeps the
            // flag out of the table, so it exists only on this object and starts as false on any
            // row that is read in.
            set => SetField(ref _check, value);
        }
        /// <summary>
        /// Starts false. It is a separate value from the mapped Check1 to Check20 flags, even
        /// though the names share a root.
        /// </summary>
        private bool _check = false;

        /// <summary>
        /// ｲﾝﾌｫﾒｰｼｮﾝID／ﾌﾟﾗｲﾏﾘｷｰを取得、設定する
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// ﾃｷｽﾄ１／文字列１を取得、設定する
        /// </summary>
        [Column("text1")]
        public string Text1
        {
            // Reads go through TermUtils.GetValue with the stored field, key 6900 and this entity,
            // so a caller sees whatever that helper returns for the field, not necessarily the
            // field itself. Each TextN getter uses key 6899 + N, so Text1 gets 6900 and Text100
            // gets 6999; the keys for the whole class run without gap or repeat up to 7120 for
            // Period1.
            get => TermUtils.GetValue(_text1, 6900, this);
            // The incoming value first passes through TermUtils.ValueForSet under the same key
            // 6900, and SetField stores that result. Only when SetField returns true is TextShort1
            // announced. TextShort1 has no field or setter of its own, so this call is the only
            // thing that tells bindings to re-read it, and it runs after the store so the re-read
            // sees the new text.
            set { if(SetField(ref _text1, TermUtils.ValueForSet(value, 6900, this))) OnPropertyChanged("TextShort1"); }
        }
        /// <summary>
        /// Holds the value as ValueForSet returned it. It is null until it is set or loaded.
        /// </summary>
        private string _text1;

        /// <summary>
        /// ﾃｷｽﾄ２／文字列２を取得、設定する
        /// </summary>
        [Column("text2")]
        public string Text2
        {
            get => TermUtils.GetValue(_text2, 6901, this);
            // When SetField returns false, no TextShort2 notification is raised, so bindings keep
            // showing the previous short text alongside the previous full text.
            set { if(SetField(ref _text2, TermUtils.ValueForSet(value, 6901, this))) OnPropertyChanged("TextShort2"); }
        }
        private string _text2;

        /// <summary>
        /// ﾃｷｽﾄ３／文字列３を取得、設定する
        /// </summary>
        [Column("text3")]
        public string Text3
        {
            get => TermUtils.GetValue(_text3, 6902, this);
            set { if(SetField(ref _text3, TermUtils.ValueForSet(value, 6902, this))) OnPropertyChanged("TextShort3"); }
        }
        private string _text3;

        /// <summary>
        /// ﾃｷｽﾄ４／文字列４を取得、設定する
        /// </summary>
        [Column("text4")]
        public string Text4
        {
            get => TermUtils.GetValue(_text4, 6903, this);
            set { if(SetField(ref _text4, TermUtils.ValueForSet(value, 6903, this))) OnPropertyChanged("TextShort4"); }
        }
        private string _text4;

        /// <summary>
        /// ﾃｷｽﾄ５／文字列５を取得、設定する
        /// </summary>
        [Column("text5")]
        public string Text5
        {
            // Key 6904, from 6899 + 5. GetValue receives this entity along with the field and the
            // key.
            get => TermUtils.GetValue(_text5, 6904, this);
            set { if(SetField(ref _text5, TermUtils.ValueForSet(value, 6904, this))) OnPropertyChanged("TextShort5"); }
        }
        private string _text5;

        /// <summary>
        /// ﾃｷｽﾄ６／文字列６を取得、設定する
        /// </summary>
        [Column("text6")]
        public string Text6
        {
            get => TermUtils.GetValue(_text6, 6905, this);
            set { if(SetField(ref _text6, TermUtils.ValueForSet(value, 6905, this))) OnPropertyChanged("TextShort6"); }
        }
        private string _text6;

        /// <summary>
        /// ﾃｷｽﾄ７／文字列７を取得、設定する
        /// </summary>
        [Column("text7")]
        public string Text7
        {
            get => TermUtils.GetValue(_text7, 6906, this);
            set { if(SetField(ref _text7, TermUtils.ValueForSet(value, 6906, this))) OnPropertyChanged("TextShort7"); }
        }
        private string _text7;

        /// <summary>
        /// ﾃｷｽﾄ８／文字列８を取得、設定する
        /// </summary>
        [Column("text8")]
        public string Text8
        {
            get => TermUtils.GetValue(_text8, 6907, this);
            set { if(SetField(ref _text8, TermUtils.ValueForSet(value, 6907, this))) OnPropertyChanged("TextShort8"); }
        }
        private string _text8;

        /// <summary>
        /// ﾃｷｽﾄ９／文字列９を取得、設定する
        /// </summary>
        [Column("text9")]
        public string Text9
        {
            get => TermUtils.GetValue(_text9, 6908, this);
            set { if(SetField(ref _text9, TermUtils.ValueForSet(value, 6908, this))) OnPropertyChanged("TextShort9"); }
        }
        private string _text9;

        /// <summary>
        /// ﾃｷｽﾄ１０／文字列１０を取得、設定する
        /// </summary>
        [Column("text10")]
        public string Text10
        {
            // Key 6909, from 6899 + 10. The setter below passes the same 6909, as every getter and
            // setter pair in this class does.
            get => TermUtils.GetValue(_text10, 6909, this);
            // Raises TextShort10, not TextShort1. The string literal is the only link between the
            // two members, so a rename of TextShort10 has to be mirrored here for bindings to keep
            // refreshing.
            set { if(SetField(ref _text10, TermUtils.ValueForSet(value, 6909, this))) OnPropertyChanged("TextShort10"); }
        }
        private string _text10;

        /// <summary>
        /// ﾃｷｽﾄ１１／文字列１１を取得、設定する
        /// </summary>
        [Column("text11")]
        public string Text11
        {
            get => TermUtils.GetValue(_text11, 6910, this);
            set { if(SetField(ref _text11, TermUtils.ValueForSet(value, 6910, this))) OnPropertyChanged("TextShort11"); }
        }
        private string _text11;

        /// <summary>
        /// ﾃｷｽﾄ１２／文字列１２を取得、設定する
        /// </summary>
        [Column("text12")]
        public string Text12
        {
            get => TermUtils.GetValue(_text12, 6911, this);
            set { if(SetField(ref _text12, TermUtils.ValueForSet(value, 6911, this))) OnPropertyChanged("TextShort12"); }
        }
        private string _text12;

        /// <summary>
        /// ﾃｷｽﾄ１３／文字列１３を取得、設定する
        /// </summary>
        [Column("text13")]
        public string Text13
        {
            get => TermUtils.GetValue(_text13, 6912, this);
            set { if(SetField(ref _text13, TermUtils.ValueForSet(value, 6912, this))) OnPropertyChanged("TextShort13"); }
        }
        private string _text13;

        /// <summary>
        /// ﾃｷｽﾄ１４／文字列１４を取得、設定する
        /// </summary>
        [Column("text14")]
        public string Text14
        {
            get => TermUtils.GetValue(_text14, 6913, this);
            set { if(SetField(ref _text14, TermUtils.ValueForSet(value, 6913, this))) OnPropertyChanged("TextShort14"); }
        }
        private string _text14;

        /// <summary>
        /// ﾃｷｽﾄ１５／文字列１５を取得、設定する
        /// </summary>
        [Column("text15")]
        public string Text15
        {
            // Key 6914 for Text15. The string returned here is what TextShort15 shortens.
            get => TermUtils.GetValue(_text15, 6914, this);
            set { if(SetField(ref _text15, TermUtils.ValueForSet(value, 6914, this))) OnPropertyChanged("TextShort15"); }
        }
        private string _text15;

        /// <summary>
        /// ﾃｷｽﾄ１６／文字列１６を取得、設定する
        /// </summary>
        [Column("text16")]
        public string Text16
        {
            get => TermUtils.GetValue(_text16, 6915, this);
            set { if(SetField(ref _text16, TermUtils.ValueForSet(value, 6915, this))) OnPropertyChanged("TextShort16"); }
        }
        private string _text16;

        /// <summary>
        /// ﾃｷｽﾄ１７／文字列１７を取得、設定する
        /// </summary>
        [Column("text17")]
        public string Text17
        {
            get => TermUtils.GetValue(_text17, 6916, this);
            set { if(SetField(ref _text17, TermUtils.ValueForSet(value, 6916, this))) OnPropertyChanged("TextShort17"); }
        }
        private string _text17;

        /// <summary>
        /// ﾃｷｽﾄ１８／文字列１８を取得、設定する
        /// </summary>
        [Column("text18")]
        public string Text18
        {
            get => TermUtils.GetValue(_text18, 6917, this);
            set { if(SetField(ref _text18, TermUtils.ValueForSet(value, 6917, this))) OnPropertyChanged("TextShort18"); }
        }
        private string _text18;

        /// <summary>
        /// ﾃｷｽﾄ１９／文字列１９を取得、設定する
        /// </summary>
        [Column("text19")]
        public string Text19
        {
            get => TermUtils.GetValue(_text19, 6918, this);
            set { if(SetField(ref _text19, TermUtils.ValueForSet(value, 6918, this))) OnPropertyChanged("TextShort19"); }
        }
        private string _text19;

        /// <summary>
        /// ﾃｷｽﾄ２０／文字列２０を取得、設定する
        /// </summary>
        [Column("text20")]
        public string Text20
        {
            // Key 6919 for Text20. It is read through GetValue like every other text slot, and
            // nothing else in the class reads this field.
            get => TermUtils.GetValue(_text20, 6919, this);
            set { if(SetField(ref _text20, TermUtils.ValueForSet(value, 6919, this))) OnPropertyChanged("TextShort20"); }
        }
        private string _text20;

        /// <summary>
        /// ﾃｷｽﾄ２１／文字列２１を取得、設定する
        /// </summary>
        [Column("text21")]
        public string Text21
        {
            get => TermUtils.GetValue(_text21, 6920, this);
            set { if(SetField(ref _text21, TermUtils.ValueForSet(value, 6920, this))) OnPropertyChanged("TextShort21"); }
        }
        private string _text21;

        /// <summary>
        /// ﾃｷｽﾄ２２／文字列２２を取得、設定する
        /// </summary>
        [Column("text22")]
        public string Text22
        {
            get => TermUtils.GetValue(_text22, 6921, this);
            set { if(SetField(ref _text22, TermUtils.ValueForSet(value, 6921, this))) OnPropertyChanged("TextShort22"); }
        }
        private string _text22;

        /// <summary>
        /// ﾃｷｽﾄ２３／文字列２３を取得、設定する
        /// </summary>
        [Column("text23")]
        public string Text23
        {
            get => TermUtils.GetValue(_text23, 6922, this);
            set { if(SetField(ref _text23, TermUtils.ValueForSet(value, 6922, this))) OnPropertyChanged("TextShort23"); }
        }
        private string _text23;

        /// <summary>
        /// ﾃｷｽﾄ２４／文字列２４を取得、設定する
        /// </summary>
        [Column("text24")]
        public string Text24
        {
            get => TermUtils.GetValue(_text24, 6923, this);
            set { if(SetField(ref _text24, TermUtils.ValueForSet(value, 6923, this))) OnPropertyChanged("TextShort24"); }
        }
        private string _text24;

        /// <summary>
        /// ﾃｷｽﾄ２５／文字列２５を取得、設定する
        /// </summary>
        [Column("text25")]
        public string Text25
        {
            // Key 6924, from 6899 + 25. Getter and setter pass the same number.
            get => TermUtils.GetValue(_text25, 6924, this);
            set { if(SetField(ref _text25, TermUtils.ValueForSet(value, 6924, this))) OnPropertyChanged("TextShort25"); }
        }
        private string _text25;

        /// <summary>
        /// ﾃｷｽﾄ２６／文字列２６を取得、設定する
        /// </summary>
        [Column("text26")]
        public string Text26
        {
            get => TermUtils.GetValue(_text26, 6925, this);
            set { if(SetField(ref _text26, TermUtils.ValueForSet(value, 6925, this))) OnPropertyChanged("TextShort26"); }
        }
        private string _text26;

        /// <summary>
        /// ﾃｷｽﾄ２７／文字列２７を取得、設定する
        /// </summary>
        [Column("text27")]
        public string Text27
        {
            get => TermUtils.GetValue(_text27, 6926, this);
            set { if(SetField(ref _text27, TermUtils.ValueForSet(value, 6926, this))) OnPropertyChanged("TextShort27"); }
        }
        private string _text27;

        /// <summary>
        /// ﾃｷｽﾄ２８／文字列２８を取得、設定する
        /// </summary>
        [Column("text28")]
        public string Text28
        {
            get => TermUtils.GetValue(_text28, 6927, this);
            set { if(SetField(ref _text28, TermUtils.ValueForSet(value, 6927, this))) OnPropertyChanged("TextShort28"); }
        }
        private string _text28;

        /// <summary>
        /// ﾃｷｽﾄ２９／文字列２９を取得、設定する
        /// </summary>
        [Column("text29")]
        public string Text29
        {
            get => TermUtils.GetValue(_text29, 6928, this);
            set { if(SetField(ref _text29, TermUtils.ValueForSet(value, 6928, this))) OnPropertyChanged("TextShort29"); }
        }
        private string _text29;

        /// <summary>
        /// ﾃｷｽﾄ３０／文字列３０を取得、設定する
        /// </summary>
        [Column("text30")]
        public string Text30
        {
            // Key 6929 for Text30. This slot maps to column text30.
            get => TermUtils.GetValue(_text30, 6929, this);
            // ValueForSet runs before SetField, so the value that is stored, and later shortened
            // for TextShort30, is the helper's result rather than the raw assignment.
            set { if(SetField(ref _text30, TermUtils.ValueForSet(value, 6929, this))) OnPropertyChanged("TextShort30"); }
        }
        private string _text30;

        /// <summary>
        /// ﾃｷｽﾄ３１／文字列３１を取得、設定する
        /// </summary>
        [Column("text31")]
        public string Text31
        {
            get => TermUtils.GetValue(_text31, 6930, this);
            set { if(SetField(ref _text31, TermUtils.ValueForSet(value, 6930, this))) OnPropertyChanged("TextShort31"); }
        }
        private string _text31;

        /// <summary>
        /// ﾃｷｽﾄ３２／文字列３２を取得、設定する
        /// </summary>
        [Column("text32")]
        public string Text32
        {
            get => TermUtils.GetValue(_text32, 6931, this);
            set { if(SetField(ref _text32, TermUtils.ValueForSet(value, 6931, this))) OnPropertyChanged("TextShort32"); }
        }
        private string _text32;

        /// <summary>
        /// ﾃｷｽﾄ３３／文字列３３を取得、設定する
        /// </summary>
        [Column("text33")]
        public string Text33
        {
            get => TermUtils.GetValue(_text33, 6932, this);
            set { if(SetField(ref _text33, TermUtils.ValueForSet(value, 6932, this))) OnPropertyChanged("TextShort33"); }
        }
        private string _text33;

        /// <summary>
        /// ﾃｷｽﾄ３４／文字列３４を取得、設定する
        /// </summary>
        [Column("text34")]
        public string Text34
        {
            get => TermUtils.GetValue(_text34, 6933, this);
            set { if(SetField(ref _text34, TermUtils.ValueForSet(value, 6933, this))) OnPropertyChanged("TextShort34"); }
        }
        private string _text34;

        /// <summary>
        /// ﾃｷｽﾄ３５／文字列３５を取得、設定する
        /// </summary>
        [Column("text35")]
        public string Text35
        {
            // Key 6934, from 6899 + 35.
            get => TermUtils.GetValue(_text35, 6934, this);
            set { if(SetField(ref _text35, TermUtils.ValueForSet(value, 6934, this))) OnPropertyChanged("TextShort35"); }
        }
        private string _text35;

        /// <summary>
        /// ﾃｷｽﾄ３６／文字列３６を取得、設定する
        /// </summary>
        [Column("text36")]
        public string Text36
        {
            get => TermUtils.GetValue(_text36, 6935, this);
            set { if(SetField(ref _text36, TermUtils.ValueForSet(value, 6935, this))) OnPropertyChanged("TextShort36"); }
        }
        private string _text36;

        /// <summary>
        /// ﾃｷｽﾄ３７／文字列３７を取得、設定する
        /// </summary>
        [Column("text37")]
        public string Text37
        {
            get => TermUtils.GetValue(_text37, 6936, this);
            set { if(SetField(ref _text37, TermUtils.ValueForSet(value, 6936, this))) OnPropertyChanged("TextShort37"); }
        }
        private string _text37;

        /// <summary>
        /// ﾃｷｽﾄ３８／文字列３８を取得、設定する
        /// </summary>
        [Column("text38")]
        public string Text38
        {
            get => TermUtils.GetValue(_text38, 6937, this);
            set { if(SetField(ref _text38, TermUtils.ValueForSet(value, 6937, this))) OnPropertyChanged("TextShort38"); }
        }
        private string _text38;

        /// <summary>
        /// ﾃｷｽﾄ３９／文字列３９を取得、設定する
        /// </summary>
        [Column("text39")]
        public string Text39
        {
            get => TermUtils.GetValue(_text39, 6938, this);
            set { if(SetField(ref _text39, TermUtils.ValueForSet(value, 6938, this))) OnPropertyChanged("TextShort39"); }
        }
        private string _text39;

        /// <summary>
        /// ﾃｷｽﾄ４０／文字列４０を取得、設定する
        /// </summary>
        [Column("text40")]
        public string Text40
        {
            // Key 6939 for Text40. Reads never touch _text40 except through GetValue.
            get => TermUtils.GetValue(_text40, 6939, this);
            set { if(SetField(ref _text40, TermUtils.ValueForSet(value, 6939, this))) OnPropertyChanged("TextShort40"); }
        }
        private string _text40;

        /// <summary>
        /// ﾃｷｽﾄ４１／文字列４１を取得、設定する
        /// </summary>
        [Column("text41")]
        public string Text41
        {
            get => TermUtils.GetValue(_text41, 6940, this);
            set { if(SetField(ref _text41, TermUtils.ValueForSet(value, 6940, this))) OnPropertyChanged("TextShort41"); }
        }
        private string _text41;

        /// <summary>
        /// ﾃｷｽﾄ４２／文字列４２を取得、設定する
        /// </summary>
        [Column("text42")]
        public string Text42
        {
            get => TermUtils.GetValue(_text42, 6941, this);
            set { if(SetField(ref _text42, TermUtils.ValueForSet(value, 6941, this))) OnPropertyChanged("TextShort42"); }
        }
        private string _text42;

        /// <summary>
        /// ﾃｷｽﾄ４３／文字列４３を取得、設定する
        /// </summary>
        [Column("text43")]
        public string Text43
        {
            get => TermUtils.GetValue(_text43, 6942, this);
            set { if(SetField(ref _text43, TermUtils.ValueForSet(value, 6942, this))) OnPropertyChanged("TextShort43"); }
        }
        private string _text43;

        /// <summary>
        /// ﾃｷｽﾄ４４／文字列４４を取得、設定する
        /// </summary>
        [Column("text44")]
        public string Text44
        {
            get => TermUtils.GetValue(_text44, 6943, this);
            set { if(SetField(ref _text44, TermUtils.ValueForSet(value, 6943, this))) OnPropertyChanged("TextShort44"); }
        }
        private string _text44;

        /// <summary>
        /// ﾃｷｽﾄ４５／文字列４５を取得、設定する
        /// </summary>
        [Column("text45")]
        public string Text45
        {
            // Key 6944, from 6899 + 45.
            get => TermUtils.GetValue(_text45, 6944, this);
            set { if(SetField(ref _text45, TermUtils.ValueForSet(value, 6944, this))) OnPropertyChanged("TextShort45"); }
        }
        private string _text45;

        /// <summary>
        /// ﾃｷｽﾄ４６／文字列４６を取得、設定する
        /// </summary>
        [Column("text46")]
        public string Text46
        {
            get => TermUtils.GetValue(_text46, 6945, this);
            set { if(SetField(ref _text46, TermUtils.ValueForSet(value, 6945, this))) OnPropertyChanged("TextShort46"); }
        }
        private string _text46;

        /// <summary>
        /// ﾃｷｽﾄ４７／文字列４７を取得、設定する
        /// </summary>
        [Column("text47")]
        public string Text47
        {
            get => TermUtils.GetValue(_text47, 6946, this);
            set { if(SetField(ref _text47, TermUtils.ValueForSet(value, 6946, this))) OnPropertyChanged("TextShort47"); }
        }
        private string _text47;

        /// <summary>
        /// ﾃｷｽﾄ４８／文字列４８を取得、設定する
        /// </summary>
        [Column("text48")]
        public string Text48
        {
            get => TermUtils.GetValue(_text48, 6947, this);
            set { if(SetField(ref _text48, TermUtils.ValueForSet(value, 6947, this))) OnPropertyChanged("TextShort48"); }
        }
        private string _text48;

        /// <summary>
        /// ﾃｷｽﾄ４９／文字列４９を取得、設定する
        /// </summary>
        [Column("text49")]
        public string Text49
        {
            get => TermUtils.GetValue(_text49, 6948, this);
            set { if(SetField(ref _text49, TermUtils.ValueForSet(value, 6948, this))) OnPropertyChanged("TextShort49"); }
        }
        private string _text49;

        /// <summary>
        /// ﾃｷｽﾄ５０／文字列５０を取得、設定する
        /// </summary>
        [Column("text50")]
        public string Text50
        {
            // Key 6949 for Text50, halfway through the text slots.
            get => TermUtils.GetValue(_text50, 6949, this);
            // As in every text setter, the TextShort50 notification depends on SetField's bool
            // result. Assignments for which SetField returns false cause no refresh.
            set { if(SetField(ref _text50, TermUtils.ValueForSet(value, 6949, this))) OnPropertyChanged("TextShort50"); }
        }
        private string _text50;

        /// <summary>
        /// ﾃｷｽﾄ５１／文字列５１を取得、設定する
        /// </summary>
        [Column("text51")]
        public string Text51
        {
            get => TermUtils.GetValue(_text51, 6950, this);
            set { if(SetField(ref _text51, TermUtils.ValueForSet(value, 6950, this))) OnPropertyChanged("TextShort51"); }
        }
        private string _text51;

        /// <summary>
        /// ﾃｷｽﾄ５２／文字列５２を取得、設定する
        /// </summary>
        [Column("text52")]
        public string Text52
        {
            get => TermUtils.GetValue(_text52, 6951, this);
            set { if(SetField(ref _text52, TermUtils.ValueForSet(value, 6951, this))) OnPropertyChanged("TextShort52"); }
        }
        private string _text52;

        /// <summary>
        /// ﾃｷｽﾄ５３／文字列５３を取得、設定する
        /// </summary>
        [Column("text53")]
        public string Text53
        {
            get => TermUtils.GetValue(_text53, 6952, this);
            set { if(SetField(ref _text53, TermUtils.ValueForSet(value, 6952, this))) OnPropertyChanged("TextShort53"); }
        }
        private string _text53;

        /// <summary>
        /// ﾃｷｽﾄ５４／文字列５４を取得、設定する
        /// </summary>
        [Column("text54")]
        public string Text54
        {
            get => TermUtils.GetValue(_text54, 6953, this);
            set { if(SetField(ref _text54, TermUtils.ValueForSet(value, 6953, this))) OnPropertyChanged("TextShort54"); }
        }
        private string _text54;

        /// <summary>
        /// ﾃｷｽﾄ５５／文字列５５を取得、設定する
        /// </summary>
        [Column("text55")]
        public string Text55
        {
            // Key 6954, from 6899 + 55.
            get => TermUtils.GetValue(_text55, 6954, this);
            set { if(SetField(ref _text55, TermUtils.ValueForSet(value, 6954, this))) OnPropertyChanged("TextShort55"); }
        }
        private string _text55;

        /// <summary>
        /// ﾃｷｽﾄ５６／文字列５６を取得、設定する
        /// </summary>
        [Column("text56")]
        public string Text56
        {
            get => TermUtils.GetValue(_text56, 6955, this);
            set { if(SetField(ref _text56, TermUtils.ValueForSet(value, 6955, this))) OnPropertyChanged("TextShort56"); }
        }
        private string _text56;

        /// <summary>
        /// ﾃｷｽﾄ５７／文字列５７を取得、設定する
        /// </summary>
        [Column("text57")]
        public string Text57
        {
            get => TermUtils.GetValue(_text57, 6956, this);
            set { if(SetField(ref _text57, TermUtils.ValueForSet(value, 6956, this))) OnPropertyChanged("TextShort57"); }
        }
        private string _text57;

        /// <summary>
        /// ﾃｷｽﾄ５８／文字列５８を取得、設定する
        /// </summary>
        [Column("text58")]
        public string Text58
        {
            get => TermUtils.GetValue(_text58, 6957, this);
            set { if(SetField(ref _text58, TermUtils.ValueForSet(value, 6957, this))) OnPropertyChanged("TextShort58"); }
        }
        private string _text58;

        /// <summary>
        /// ﾃｷｽﾄ５９／文字列５９を取得、設定する
        /// </summary>
        [Column("text59")]
        public string Text59
        {
            get => TermUtils.GetValue(_text59, 6958, this);
            set { if(SetField(ref _text59, TermUtils.ValueForSet(value, 6958, this))) OnPropertyChanged("TextShort59"); }
        }
        private string _text59;

        /// <summary>
        /// ﾃｷｽﾄ６０／文字列６０を取得、設定する
        /// </summary>
        [Column("text60")]
        public string Text60
        {
            // Key 6959 for Text60.
            get => TermUtils.GetValue(_text60, 6959, this);
            set { if(SetField(ref _text60, TermUtils.ValueForSet(value, 6959, this))) OnPropertyChanged("TextShort60"); }
        }
        private string _text60;

        /// <summary>
        /// ﾃｷｽﾄ６１／文字列６１を取得、設定する
        /// </summary>
        [Column("text61")]
        public string Text61
        {
            get => TermUtils.GetValue(_text61, 6960, this);
            set { if(SetField(ref _text61, TermUtils.ValueForSet(value, 6960, this))) OnPropertyChanged("TextShort61"); }
        }
        private string _text61;

        /// <summary>
        /// ﾃｷｽﾄ６２／文字列６２を取得、設定する
        /// </summary>
        [Column("text62")]
        public string Text62
        {
            get => TermUtils.GetValue(_text62, 6961, this);
            set { if(SetField(ref _text62, TermUtils.ValueForSet(value, 6961, this))) OnPropertyChanged("TextShort62"); }
        }
        private string _text62;

        /// <summary>
        /// ﾃｷｽﾄ６３／文字列６３を取得、設定する
        /// </summary>
        [Column("text63")]
        public string Text63
        {
            get => TermUtils.GetValue(_text63, 6962, this);
            set { if(SetField(ref _text63, TermUtils.ValueForSet(value, 6962, this))) OnPropertyChanged("TextShort63"); }
        }
        private string _text63;

        /// <summary>
        /// ﾃｷｽﾄ６４／文字列６４を取得、設定する
        /// </summary>
        [Column("text64")]
        public string Text64
        {
            get => TermUtils.GetValue(_text64, 6963, this);
            set { if(SetField(ref _text64, TermUtils.ValueForSet(value, 6963, this))) OnPropertyChanged("TextShort64"); }
        }
        private string _text64;

        /// <summary>
        /// ﾃｷｽﾄ６５／文字列６５を取得、設定する
        /// </summary>
        [Column("text65")]
        public string Text65
        {
            // Key 6964, from 6899 + 65.
            get => TermUtils.GetValue(_text65, 6964, this);
            set { if(SetField(ref _text65, TermUtils.ValueForSet(value, 6964, this))) OnPropertyChanged("TextShort65"); }
        }
        private string _text65;

        /// <summary>
        /// ﾃｷｽﾄ６６／文字列６６を取得、設定する
        /// </summary>
        [Column("text66")]
        public string Text66
        {
            get => TermUtils.GetValue(_text66, 6965, this);
            set { if(SetField(ref _text66, TermUtils.ValueForSet(value, 6965, this))) OnPropertyChanged("TextShort66"); }
        }
        private string _text66;

        /// <summary>
        /// ﾃｷｽﾄ６７／文字列６７を取得、設定する
        /// </summary>
        [Column("text67")]
        public string Text67
        {
            get => TermUtils.GetValue(_text67, 6966, this);
            set { if(SetField(ref _text67, TermUtils.ValueForSet(value, 6966, this))) OnPropertyChanged("TextShort67"); }
        }
        private string _text67;

        /// <summary>
        /// ﾃｷｽﾄ６８／文字列６８を取得、設定する
        /// </summary>
        [Column("text68")]
        public string Text68
        {
            get => TermUtils.GetValue(_text68, 6967, this);
            set { if(SetField(ref _text68, TermUtils.ValueForSet(value, 6967, this))) OnPropertyChanged("TextShort68"); }
        }
        private string _text68;

        /// <summary>
        /// ﾃｷｽﾄ６９／文字列６９を取得、設定する
        /// </summary>
        [Column("text69")]
        public string Text69
        {
            get => TermUtils.GetValue(_text69, 6968, this);
            set { if(SetField(ref _text69, TermUtils.ValueForSet(value, 6968, this))) OnPropertyChanged("TextShort69"); }
        }
        private string _text69;

        /// <summary>
        /// ﾃｷｽﾄ７０／文字列７０を取得、設定する
        /// </summary>
        [Column("text70")]
        public string Text70
        {
            // Key 6969 for Text70.
            get => TermUtils.GetValue(_text70, 6969, this);
            // Same order as the other text setters: transform the value, store it, then announce
            // TextShort70 only if SetField returned true.
            set { if(SetField(ref _text70, TermUtils.ValueForSet(value, 6969, this))) OnPropertyChanged("TextShort70"); }
        }
        private string _text70;

        /// <summary>
        /// ﾃｷｽﾄ７１／文字列７１を取得、設定する
        /// </summary>
        [Column("text71")]
        public string Text71
        {
            get => TermUtils.GetValue(_text71, 6970, this);
            set { if(SetField(ref _text71, TermUtils.ValueForSet(value, 6970, this))) OnPropertyChanged("TextShort71"); }
        }
        private string _text71;

        /// <summary>
        /// ﾃｷｽﾄ７２／文字列７２を取得、設定する
        /// </summary>
        [Column("text72")]
        public string Text72
        {
            get => TermUtils.GetValue(_text72, 6971, this);
            set { if(SetField(ref _text72, TermUtils.ValueForSet(value, 6971, this))) OnPropertyChanged("TextShort72"); }
        }
        private string _text72;

        /// <summary>
        /// ﾃｷｽﾄ７３／文字列７３を取得、設定する
        /// </summary>
        [Column("text73")]
        public string Text73
        {
            get => TermUtils.GetValue(_text73, 6972, this);
            set { if(SetField(ref _text73, TermUtils.ValueForSet(value, 6972, this))) OnPropertyChanged("TextShort73"); }
        }
        private string _text73;

        /// <summary>
        /// ﾃｷｽﾄ７４／文字列７４を取得、設定する
        /// </summary>
        [Column("text74")]
        public string Text74
        {
            get => TermUtils.GetValue(_text74, 6973, this);
            set { if(SetField(ref _text74, TermUtils.ValueForSet(value, 6973, this))) OnPropertyChanged("TextShort74"); }
        }
        private string _text74;

        /// <summary>
        /// ﾃｷｽﾄ７５／文字列７５を取得、設定する
        /// </summary>
        [Column("text75")]
        public string Text75
        {
            // Key 6974, from 6899 + 75.
            get => TermUtils.GetValue(_text75, 6974, this);
            set { if(SetField(ref _text75, TermUtils.ValueForSet(value, 6974, this))) OnPropertyChanged("TextShort75"); }
        }
        private string _text75;

        /// <summary>
        /// ﾃｷｽﾄ７６／文字列７６を取得、設定する
        /// </summary>
        [Column("text76")]
        public string Text76
        {
            get => TermUtils.GetValue(_text76, 6975, this);
            set { if(SetField(ref _text76, TermUtils.ValueForSet(value, 6975, this))) OnPropertyChanged("TextShort76"); }
        }
        private string _text76;

        /// <summary>
        /// ﾃｷｽﾄ７７／文字列７７を取得、設定する
        /// </summary>
        [Column("text77")]
        public string Text77
        {
            get => TermUtils.GetValue(_text77, 6976, this);
            set { if(SetField(ref _text77, TermUtils.ValueForSet(value, 6976, this))) OnPropertyChanged("TextShort77"); }
        }
        private string _text77;

        /// <summary>
        /// ﾃｷｽﾄ７８／文字列７８を取得、設定する
        /// </summary>
        [Column("text78")]
        public string Text78
        {
            get => TermUtils.GetValue(_text78, 6977, this);
            set { if(SetField(ref _text78, TermUtils.ValueForSet(value, 6977, this))) OnPropertyChanged("TextShort78"); }
        }
        private string _text78;

        /// <summary>
        /// ﾃｷｽﾄ７９／文字列７９を取得、設定する
        /// </summary>
        [Column("text79")]
        public string Text79
        {
            get => TermUtils.GetValue(_text79, 6978, this);
            set { if(SetField(ref _text79, TermUtils.ValueForSet(value, 6978, this))) OnPropertyChanged("TextShort79"); }
        }
        private string _text79;

        /// <summary>
        /// ﾃｷｽﾄ８０／文字列８０を取得、設定する
        /// </summary>
        [Column("text80")]
        public string Text80
        {
            // Key 6979 for Text80.
            get => TermUtils.GetValue(_text80, 6979, this);
            set { if(SetField(ref _text80, TermUtils.ValueForSet(value, 6979, this))) OnPropertyChanged("TextShort80"); }
        }
        private string _text80;

        /// <summary>
        /// ﾃｷｽﾄ８１／文字列８１を取得、設定する
        /// </summary>
        [Column("text81")]
        public string Text81
        {
            get => TermUtils.GetValue(_text81, 6980, this);
            set { if(SetField(ref _text81, TermUtils.ValueForSet(value, 6980, this))) OnPropertyChanged("TextShort81"); }
        }
        private string _text81;

        /// <summary>
        /// ﾃｷｽﾄ８２／文字列８２を取得、設定する
        /// </summary>
        [Column("text82")]
        public string Text82
        {
            get => TermUtils.GetValue(_text82, 6981, this);
            set { if(SetField(ref _text82, TermUtils.ValueForSet(value, 6981, this))) OnPropertyChanged("TextShort82"); }
        }
        private string _text82;

        /// <summary>
        /// ﾃｷｽﾄ８３／文字列８３を取得、設定する
        /// </summary>
        [Column("text83")]
        public string Text83
        {
            get => TermUtils.GetValue(_text83, 6982, this);
            set { if(SetField(ref _text83, TermUtils.ValueForSet(value, 6982, this))) OnPropertyChanged("TextShort83"); }
        }
        private string _text83;

        /// <summary>
        /// ﾃｷｽﾄ８４／文字列８４を取得、設定する
        /// </summary>
        [Column("text84")]
        public string Text84
        {
            get => TermUtils.GetValue(_text84, 6983, this);
            set { if(SetField(ref _text84, TermUtils.ValueForSet(value, 6983, this))) OnPropertyChanged("TextShort84"); }
        }
        private string _text84;

        /// <summary>
        /// ﾃｷｽﾄ８５／文字列８５を取得、設定する
        /// </summary>
        [Column("text85")]
        public string Text85
        {
            // Key 6984, from 6899 + 85.
            get => TermUtils.GetValue(_text85, 6984, this);
            set { if(SetField(ref _text85, TermUtils.ValueForSet(value, 6984, this))) OnPropertyChanged("TextShort85"); }
        }
        private string _text85;

        /// <summary>
        /// ﾃｷｽﾄ８６／文字列８６を取得、設定する
        /// </summary>
        [Column("text86")]
        public string Text86
        {
            get => TermUtils.GetValue(_text86, 6985, this);
            set { if(SetField(ref _text86, TermUtils.ValueForSet(value, 6985, this))) OnPropertyChanged("TextShort86"); }
        }
        private string _text86;

        /// <summary>
        /// ﾃｷｽﾄ８７／文字列８７を取得、設定する
        /// </summary>
        [Column("text87")]
        public string Text87
        {
            get => TermUtils.GetValue(_text87, 6986, this);
            set { if(SetField(ref _text87, TermUtils.ValueForSet(value, 6986, this))) OnPropertyChanged("TextShort87"); }
        }
        private string _text87;

        /// <summary>
        /// ﾃｷｽﾄ８８／文字列８８を取得、設定する
        /// </summary>
        [Column("text88")]
        public string Text88
        {
            get => TermUtils.GetValue(_text88, 6987, this);
            set { if(SetField(ref _text88, TermUtils.ValueForSet(value, 6987, this))) OnPropertyChanged("TextShort88"); }
        }
        private string _text88;

        /// <summary>
        /// ﾃｷｽﾄ８９／文字列８９を取得、設定する
        /// </summary>
        [Column("text89")]
        public string Text89
        {
            get => TermUtils.GetValue(_text89, 6988, this);
            set { if(SetField(ref _text89, TermUtils.ValueForSet(value, 6988, this))) OnPropertyChanged("TextShort89"); }
        }
        private string _text89;

        /// <summary>
        /// ﾃｷｽﾄ９０／文字列９０を取得、設定する
        /// </summary>
        [Column("text90")]
        public string Text90
        {
            // Key 6989 for Text90.
            get => TermUtils.GetValue(_text90, 6989, this);
            // Announces TextShort90 after the store. Moving the notification before SetField would
            // let a bound view re-read TextShort90 while it still reflects the old Text90.
            set { if(SetField(ref _text90, TermUtils.ValueForSet(value, 6989, this))) OnPropertyChanged("TextShort90"); }
        }
        private string _text90;

        /// <summary>
        /// ﾃｷｽﾄ９１／文字列９１を取得、設定する
        /// </summary>
        [Column("text91")]
        public string Text91
        {
            get => TermUtils.GetValue(_text91, 6990, this);
            set { if(SetField(ref _text91, TermUtils.ValueForSet(value, 6990, this))) OnPropertyChanged("TextShort91"); }
        }
        private string _text91;

        /// <summary>
        /// ﾃｷｽﾄ９２／文字列９２を取得、設定する
        /// </summary>
        [Column("text92")]
        public string Text92
        {
            get => TermUtils.GetValue(_text92, 6991, this);
            set { if(SetField(ref _text92, TermUtils.ValueForSet(value, 6991, this))) OnPropertyChanged("TextShort92"); }
        }
        private string _text92;

        /// <summary>
        /// ﾃｷｽﾄ９３／文字列９３を取得、設定する
        /// </summary>
        [Column("text93")]
        public string Text93
        {
            get => TermUtils.GetValue(_text93, 6992, this);
            set { if(SetField(ref _text93, TermUtils.ValueForSet(value, 6992, this))) OnPropertyChanged("TextShort93"); }
        }
        private string _text93;

        /// <summary>
        /// ﾃｷｽﾄ９４／文字列９４を取得、設定する
        /// </summary>
        [Column("text94")]
        public string Text94
        {
            get => TermUtils.GetValue(_text94, 6993, this);
            set { if(SetField(ref _text94, TermUtils.ValueForSet(value, 6993, this))) OnPropertyChanged("TextShort94"); }
        }
        private string _text94;

        /// <summary>
        /// ﾃｷｽﾄ９５／文字列９５を取得、設定する
        /// </summary>
        [Column("text95")]
        public string Text95
        {
            // Key 6994, from 6899 + 95.
            get => TermUtils.GetValue(_text95, 6994, this);
            set { if(SetField(ref _text95, TermUtils.ValueForSet(value, 6994, this))) OnPropertyChanged("TextShort95"); }
        }
        private string _text95;

        /// <summary>
        /// ﾃｷｽﾄ９６／文字列９６を取得、設定する
        /// </summary>
        [Column("text96")]
        public string Text96
        {
            get => TermUtils.GetValue(_text96, 6995, this);
            set { if(SetField(ref _text96, TermUtils.ValueForSet(value, 6995, this))) OnPropertyChanged("TextShort96"); }
        }
        private string _text96;

        /// <summary>
        /// ﾃｷｽﾄ９７／文字列９７を取得、設定する
        /// </summary>
        [Column("text97")]
        public string Text97
        {
            get => TermUtils.GetValue(_text97, 6996, this);
            set { if(SetField(ref _text97, TermUtils.ValueForSet(value, 6996, this))) OnPropertyChanged("TextShort97"); }
        }
        private string _text97;

        /// <summary>
        /// ﾃｷｽﾄ９８／文字列９８を取得、設定する
        /// </summary>
        [Column("text98")]
        public string Text98
        {
            get => TermUtils.GetValue(_text98, 6997, this);
            set { if(SetField(ref _text98, TermUtils.ValueForSet(value, 6997, this))) OnPropertyChanged("TextShort98"); }
        }
        private string _text98;

        /// <summary>
        /// ﾃｷｽﾄ９９／文字列９９を取得、設定する
        /// </summary>
        [Column("text99")]
        public string Text99
        {
            // Key 6998 for Text99.
            get => TermUtils.GetValue(_text99, 6998, this);
            set { if(SetField(ref _text99, TermUtils.ValueForSet(value, 6998, this))) OnPropertyChanged("TextShort99"); }
        }
        private string _text99;

        /// <summary>
        /// ﾃｷｽﾄ１００／文字列１００を取得、設定する
        /// </summary>
        [Column("text100")]
        public string Text100
        {
            // Last text slot, with key 6999. The next key, 7000, starts the decimal slots at Num1.
            get => TermUtils.GetValue(_text100, 6999, this);
            // Raises TextShort100, the last of the notifications paired with the text setters.
            set { if(SetField(ref _text100, TermUtils.ValueForSet(value, 6999, this))) OnPropertyChanged("TextShort100"); }
        }
        /// <summary>
        /// Backing value for column text100. Like the other text fields, it is null until it is set
        /// or loaded.
        /// </summary>
        private string _text100;

        /// <summary>
        /// ﾃｷｽﾄ１（短縮）／文字列１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort1
        {
            // Computed on every read. It takes Text1 through its getter, so TermUtils.GetTextShort
            // shortens the result of GetValue under key 6900, never the raw field. With no field
            // or setter, it only changes for bindings when Text1's setter raises the TextShort1
            // notification, and NotMapped keeps it out of the table.
            get => TermUtils.GetTextShort(this.Text1);
        }

        /// <summary>
        /// ﾃｷｽﾄ２（短縮）／文字列２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort2
        {
            get => TermUtils.GetTextShort(this.Text2);
        }

        /// <summary>
        /// ﾃｷｽﾄ３（短縮）／文字列３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort3
        {
            get => TermUtils.GetTextShort(this.Text3);
        }

        /// <summary>
        /// ﾃｷｽﾄ４（短縮）／文字列４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort4
        {
            get => TermUtils.GetTextShort(this.Text4);
        }

        /// <summary>
        /// ﾃｷｽﾄ５（短縮）／文字列５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort5
        {
            // Shortens Text5 as read with key 6904. The Text5 setter is the only place that raises
            // this name.
            get => TermUtils.GetTextShort(this.Text5);
        }

        /// <summary>
        /// ﾃｷｽﾄ６（短縮）／文字列６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort6
        {
            get => TermUtils.GetTextShort(this.Text6);
        }

        /// <summary>
        /// ﾃｷｽﾄ７（短縮）／文字列７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort7
        {
            get => TermUtils.GetTextShort(this.Text7);
        }

        /// <summary>
        /// ﾃｷｽﾄ８（短縮）／文字列８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort8
        {
            get => TermUtils.GetTextShort(this.Text8);
        }

        /// <summary>
        /// ﾃｷｽﾄ９（短縮）／文字列９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort9
        {
            get => TermUtils.GetTextShort(this.Text9);
        }

        /// <summary>
        /// ﾃｷｽﾄ１０（短縮）／文字列１０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort10
        {
            // Reads Text10, not Text1, even though the names differ by one digit. The Text10
            // setter is what announces a change here.
            get => TermUtils.GetTextShort(this.Text10);
        }

        /// <summary>
        /// ﾃｷｽﾄ１１（短縮）／文字列１１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort11
        {
            get => TermUtils.GetTextShort(this.Text11);
        }

        /// <summary>
        /// ﾃｷｽﾄ１２（短縮）／文字列１２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort12
        {
            get => TermUtils.GetTextShort(this.Text12);
        }

        /// <summary>
        /// ﾃｷｽﾄ１３（短縮）／文字列１３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort13
        {
            get => TermUtils.GetTextShort(this.Text13);
        }

        /// <summary>
        /// ﾃｷｽﾄ１４（短縮）／文字列１４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort14
        {
            get => TermUtils.GetTextShort(this.Text14);
        }

        /// <summary>
        /// ﾃｷｽﾄ１５（短縮）／文字列１５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort15
        {
            get => TermUtils.GetTextShort(this.Text15);
        }

        /// <summary>
        /// ﾃｷｽﾄ１６（短縮）／文字列１６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort16
        {
            get => TermUtils.GetTextShort(this.Text16);
        }

        /// <summary>
        /// ﾃｷｽﾄ１７（短縮）／文字列１７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort17
        {
            get => TermUtils.GetTextShort(this.Text17);
        }

        /// <summary>
        /// ﾃｷｽﾄ１８（短縮）／文字列１８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort18
        {
            get => TermUtils.GetTextShort(this.Text18);
        }

        /// <summary>
        /// ﾃｷｽﾄ１９（短縮）／文字列１９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort19
        {
            get => TermUtils.GetTextShort(this.Text19);
        }

        /// <summary>
        /// ﾃｷｽﾄ２０（短縮）／文字列２０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort20
        {
            // Shortens the Text20 getter result, which comes from GetValue under 6919.
            get => TermUtils.GetTextShort(this.Text20);
        }

        /// <summary>
        /// ﾃｷｽﾄ２１（短縮）／文字列２１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort21
        {
            get => TermUtils.GetTextShort(this.Text21);
        }

        /// <summary>
        /// ﾃｷｽﾄ２２（短縮）／文字列２２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort22
        {
            get => TermUtils.GetTextShort(this.Text22);
        }

        /// <summary>
        /// ﾃｷｽﾄ２３（短縮）／文字列２３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort23
        {
            get => TermUtils.GetTextShort(this.Text23);
        }

        /// <summary>
        /// ﾃｷｽﾄ２４（短縮）／文字列２４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort24
        {
            get => TermUtils.GetTextShort(this.Text24);
        }

        /// <summary>
        /// ﾃｷｽﾄ２５（短縮）／文字列２５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort25
        {
            get => TermUtils.GetTextShort(this.Text25);
        }

        /// <summary>
        /// ﾃｷｽﾄ２６（短縮）／文字列２６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort26
        {
            get => TermUtils.GetTextShort(this.Text26);
        }

        /// <summary>
        /// ﾃｷｽﾄ２７（短縮）／文字列２７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort27
        {
            get => TermUtils.GetTextShort(this.Text27);
        }

        /// <summary>
        /// ﾃｷｽﾄ２８（短縮）／文字列２８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort28
        {
            get => TermUtils.GetTextShort(this.Text28);
        }

        /// <summary>
        /// ﾃｷｽﾄ２９（短縮）／文字列２９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort29
        {
            get => TermUtils.GetTextShort(this.Text29);
        }

        /// <summary>
        /// ﾃｷｽﾄ３０（短縮）／文字列３０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort30
        {
            // Recomputed each time it is read. Nothing is cached, so every read calls GetTextShort
            // again on the current Text30.
            get => TermUtils.GetTextShort(this.Text30);
        }

        /// <summary>
        /// ﾃｷｽﾄ３１（短縮）／文字列３１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort31
        {
            get => TermUtils.GetTextShort(this.Text31);
        }

        /// <summary>
        /// ﾃｷｽﾄ３２（短縮）／文字列３２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort32
        {
            get => TermUtils.GetTextShort(this.Text32);
        }

        /// <summary>
        /// ﾃｷｽﾄ３３（短縮）／文字列３３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort33
        {
            get => TermUtils.GetTextShort(this.Text33);
        }

        /// <summary>
        /// ﾃｷｽﾄ３４（短縮）／文字列３４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort34
        {
            get => TermUtils.GetTextShort(this.Text34);
        }

        /// <summary>
        /// ﾃｷｽﾄ３５（短縮）／文字列３５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort35
        {
            get => TermUtils.GetTextShort(this.Text35);
        }

        /// <summary>
        /// ﾃｷｽﾄ３６（短縮）／文字列３６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort36
        {
            get => TermUtils.GetTextShort(this.Text36);
        }

        /// <summary>
        /// ﾃｷｽﾄ３７（短縮）／文字列３７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort37
        {
            get => TermUtils.GetTextShort(this.Text37);
        }

        /// <summary>
        /// ﾃｷｽﾄ３８（短縮）／文字列３８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort38
        {
            get => TermUtils.GetTextShort(this.Text38);
        }

        /// <summary>
        /// ﾃｷｽﾄ３９（短縮）／文字列３９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort39
        {
            get => TermUtils.GetTextShort(this.Text39);
        }

        /// <summary>
        /// ﾃｷｽﾄ４０（短縮）／文字列４０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort40
        {
            // Shortens Text40 as read with key 6939.
            get => TermUtils.GetTextShort(this.Text40);
        }

        /// <summary>
        /// ﾃｷｽﾄ４１（短縮）／文字列４１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort41
        {
            get => TermUtils.GetTextShort(this.Text41);
        }

        /// <summary>
        /// ﾃｷｽﾄ４２（短縮）／文字列４２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort42
        {
            get => TermUtils.GetTextShort(this.Text42);
        }

        /// <summary>
        /// ﾃｷｽﾄ４３（短縮）／文字列４３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort43
        {
            get => TermUtils.GetTextShort(this.Text43);
        }

        /// <summary>
        /// ﾃｷｽﾄ４４（短縮）／文字列４４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort44
        {
            get => TermUtils.GetTextShort(this.Text44);
        }

        /// <summary>
        /// ﾃｷｽﾄ４５（短縮）／文字列４５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort45
        {
            get => TermUtils.GetTextShort(this.Text45);
        }

        /// <summary>
        /// ﾃｷｽﾄ４６（短縮）／文字列４６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort46
        {
            get => TermUtils.GetTextShort(this.Text46);
        }

        /// <summary>
        /// ﾃｷｽﾄ４７（短縮）／文字列４７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort47
        {
            get => TermUtils.GetTextShort(this.Text47);
        }

        /// <summary>
        /// ﾃｷｽﾄ４８（短縮）／文字列４８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort48
        {
            get => TermUtils.GetTextShort(this.Text48);
        }

        /// <summary>
        /// ﾃｷｽﾄ４９（短縮）／文字列４９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort49
        {
            get => TermUtils.GetTextShort(this.Text49);
        }

        /// <summary>
        /// ﾃｷｽﾄ５０（短縮）／文字列５０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort50
        {
            // Shortens Text50. The refresh comes from the Text50 setter when SetField returns
            // true.
            get => TermUtils.GetTextShort(this.Text50);
        }

        /// <summary>
        /// ﾃｷｽﾄ５１（短縮）／文字列５１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort51
        {
            get => TermUtils.GetTextShort(this.Text51);
        }

        /// <summary>
        /// ﾃｷｽﾄ５２（短縮）／文字列５２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort52
        {
            get => TermUtils.GetTextShort(this.Text52);
        }

        /// <summary>
        /// ﾃｷｽﾄ５３（短縮）／文字列５３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort53
        {
            get => TermUtils.GetTextShort(this.Text53);
        }

        /// <summary>
        /// ﾃｷｽﾄ５４（短縮）／文字列５４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort54
        {
            get => TermUtils.GetTextShort(this.Text54);
        }

        /// <summary>
        /// ﾃｷｽﾄ５５（短縮）／文字列５５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort55
        {
            get => TermUtils.GetTextShort(this.Text55);
        }

        /// <summary>
        /// ﾃｷｽﾄ５６（短縮）／文字列５６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort56
        {
            get => TermUtils.GetTextShort(this.Text56);
        }

        /// <summary>
        /// ﾃｷｽﾄ５７（短縮）／文字列５７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort57
        {
            get => TermUtils.GetTextShort(this.Text57);
        }

        /// <summary>
        /// ﾃｷｽﾄ５８（短縮）／文字列５８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort58
        {
            get => TermUtils.GetTextShort(this.Text58);
        }

        /// <summary>
        /// ﾃｷｽﾄ５９（短縮）／文字列５９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort59
        {
            get => TermUtils.GetTextShort(this.Text59);
        }

        /// <summary>
        /// ﾃｷｽﾄ６０（短縮）／文字列６０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort60
        {
            // Shortens Text60 as read with key 6959.
            get => TermUtils.GetTextShort(this.Text60);
        }

        /// <summary>
        /// ﾃｷｽﾄ６１（短縮）／文字列６１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort61
        {
            get => TermUtils.GetTextShort(this.Text61);
        }

        /// <summary>
        /// ﾃｷｽﾄ６２（短縮）／文字列６２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort62
        {
            get => TermUtils.GetTextShort(this.Text62);
        }

        /// <summary>
        /// ﾃｷｽﾄ６３（短縮）／文字列６３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort63
        {
            get => TermUtils.GetTextShort(this.Text63);
        }

        /// <summary>
        /// ﾃｷｽﾄ６４（短縮）／文字列６４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort64
        {
            get => TermUtils.GetTextShort(this.Text64);
        }

        /// <summary>
        /// ﾃｷｽﾄ６５（短縮）／文字列６５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort65
        {
            get => TermUtils.GetTextShort(this.Text65);
        }

        /// <summary>
        /// ﾃｷｽﾄ６６（短縮）／文字列６６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort66
        {
            get => TermUtils.GetTextShort(this.Text66);
        }

        /// <summary>
        /// ﾃｷｽﾄ６７（短縮）／文字列６７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort67
        {
            get => TermUtils.GetTextShort(this.Text67);
        }

        /// <summary>
        /// ﾃｷｽﾄ６８（短縮）／文字列６８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort68
        {
            get => TermUtils.GetTextShort(this.Text68);
        }

        /// <summary>
        /// ﾃｷｽﾄ６９（短縮）／文字列６９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort69
        {
            get => TermUtils.GetTextShort(this.Text69);
        }

        /// <summary>
        /// ﾃｷｽﾄ７０（短縮）／文字列７０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort70
        {
            // Shortens Text70. NotMapped keeps this derived value out of the table.
            get => TermUtils.GetTextShort(this.Text70);
        }

        /// <summary>
        /// ﾃｷｽﾄ７１（短縮）／文字列７１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort71
        {
            get => TermUtils.GetTextShort(this.Text71);
        }

        /// <summary>
        /// ﾃｷｽﾄ７２（短縮）／文字列７２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort72
        {
            get => TermUtils.GetTextShort(this.Text72);
        }

        /// <summary>
        /// ﾃｷｽﾄ７３（短縮）／文字列７３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort73
        {
            get => TermUtils.GetTextShort(this.Text73);
        }

        /// <summary>
        /// ﾃｷｽﾄ７４（短縮）／文字列７４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort74
        {
            get => TermUtils.GetTextShort(this.Text74);
        }

        /// <summary>
        /// ﾃｷｽﾄ７５（短縮）／文字列７５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort75
        {
            get => TermUtils.GetTextShort(this.Text75);
        }

        /// <summary>
        /// ﾃｷｽﾄ７６（短縮）／文字列７６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort76
        {
            get => TermUtils.GetTextShort(this.Text76);
        }

        /// <summary>
        /// ﾃｷｽﾄ７７（短縮）／文字列７７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort77
        {
            get => TermUtils.GetTextShort(this.Text77);
        }

        /// <summary>
        /// ﾃｷｽﾄ７８（短縮）／文字列７８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort78
        {
            get => TermUtils.GetTextShort(this.Text78);
        }

        /// <summary>
        /// ﾃｷｽﾄ７９（短縮）／文字列７９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort79
        {
            get => TermUtils.GetTextShort(this.Text79);
        }

        /// <summary>
        /// ﾃｷｽﾄ８０（短縮）／文字列８０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort80
        {
            // Shortens Text80 as read with key 6979.
            get => TermUtils.GetTextShort(this.Text80);
        }

        /// <summary>
        /// ﾃｷｽﾄ８１（短縮）／文字列８１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort81
        {
            get => TermUtils.GetTextShort(this.Text81);
        }

        /// <summary>
        /// ﾃｷｽﾄ８２（短縮）／文字列８２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort82
        {
            get => TermUtils.GetTextShort(this.Text82);
        }

        /// <summary>
        /// ﾃｷｽﾄ８３（短縮）／文字列８３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort83
        {
            get => TermUtils.GetTextShort(this.Text83);
        }

        /// <summary>
        /// ﾃｷｽﾄ８４（短縮）／文字列８４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort84
        {
            get => TermUtils.GetTextShort(this.Text84);
        }

        /// <summary>
        /// ﾃｷｽﾄ８５（短縮）／文字列８５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort85
        {
            get => TermUtils.GetTextShort(this.Text85);
        }

        /// <summary>
        /// ﾃｷｽﾄ８６（短縮）／文字列８６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort86
        {
            get => TermUtils.GetTextShort(this.Text86);
        }

        /// <summary>
        /// ﾃｷｽﾄ８７（短縮）／文字列８７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort87
        {
            get => TermUtils.GetTextShort(this.Text87);
        }

        /// <summary>
        /// ﾃｷｽﾄ８８（短縮）／文字列８８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort88
        {
            get => TermUtils.GetTextShort(this.Text88);
        }

        /// <summary>
        /// ﾃｷｽﾄ８９（短縮）／文字列８９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort89
        {
            get => TermUtils.GetTextShort(this.Text89);
        }

        /// <summary>
        /// ﾃｷｽﾄ９０（短縮）／文字列９０（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort90
        {
            // Shortens Text90. Bindings are told to re-read it only by the Text90 setter.
            get => TermUtils.GetTextShort(this.Text90);
        }

        /// <summary>
        /// ﾃｷｽﾄ９１（短縮）／文字列９１（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort91
        {
            get => TermUtils.GetTextShort(this.Text91);
        }

        /// <summary>
        /// ﾃｷｽﾄ９２（短縮）／文字列９２（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort92
        {
            get => TermUtils.GetTextShort(this.Text92);
        }

        /// <summary>
        /// ﾃｷｽﾄ９３（短縮）／文字列９３（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort93
        {
            get => TermUtils.GetTextShort(this.Text93);
        }

        /// <summary>
        /// ﾃｷｽﾄ９４（短縮）／文字列９４（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort94
        {
            get => TermUtils.GetTextShort(this.Text94);
        }

        /// <summary>
        /// ﾃｷｽﾄ９５（短縮）／文字列９５（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort95
        {
            get => TermUtils.GetTextShort(this.Text95);
        }

        /// <summary>
        /// ﾃｷｽﾄ９６（短縮）／文字列９６（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort96
        {
            get => TermUtils.GetTextShort(this.Text96);
        }

        /// <summary>
        /// ﾃｷｽﾄ９７（短縮）／文字列９７（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort97
        {
            get => TermUtils.GetTextShort(this.Text97);
        }

        /// <summary>
        /// ﾃｷｽﾄ９８（短縮）／文字列９８（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort98
        {
            get => TermUtils.GetTextShort(this.Text98);
        }

        /// <summary>
        /// ﾃｷｽﾄ９９（短縮）／文字列９９（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort99
        {
            // Shortens Text99 as read with key 6998.
            get => TermUtils.GetTextShort(this.Text99);
        }

        /// <summary>
        /// ﾃｷｽﾄ１００（短縮）／文字列１００（短縮）を取得する（長い文字列を省略する）
        /// </summary>
        [NotMapped]
        public string TextShort100
        {
            // Last shortened view. It shortens Text100 as read with key 6999, and the Text100
            // setter raises its change.
            get => TermUtils.GetTextShort(this.Text100);
        }

        /// <summary>
        /// 数値１／数値_num1（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num1")]
        public decimal? Num1
        {
            // Decimal slots use keys 6999 + N, so Num1 reads with 7000 and Num20 with 7019. The
            // value is nullable, and a null field is still handed to GetValue here.
            get => TermUtils.GetValue(_num1, 7000, this);
            // Nothing here depends on this value, so unlike the text setters, SetField's bool
            // result is discarded and no extra notification follows.
            set => SetField(ref _num1, TermUtils.ValueForSet(value, 7000, this));
        }
        /// <summary>
        /// A null value means no number is stored for this slot. Using decimal avoids binary
        /// floating-point rounding of the stored number.
        /// </summary>
        private decimal? _num1;

        /// <summary>
        /// 数値２／数値_num2（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num2")]
        public decimal? Num2
        {
            get => TermUtils.GetValue(_num2, 7001, this);
            set => SetField(ref _num2, TermUtils.ValueForSet(value, 7001, this));
        }
        private decimal? _num2;

        /// <summary>
        /// 数値３／数値_num3（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num3")]
        public decimal? Num3
        {
            get => TermUtils.GetValue(_num3, 7002, this);
            set => SetField(ref _num3, TermUtils.ValueForSet(value, 7002, this));
        }
        private decimal? _num3;

        /// <summary>
        /// 数値４／数値_num4（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num4")]
        public decimal? Num4
        {
            get => TermUtils.GetValue(_num4, 7003, this);
            set => SetField(ref _num4, TermUtils.ValueForSet(value, 7003, this));
        }
        private decimal? _num4;

        /// <summary>
        /// 数値５／数値_num5（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num5")]
        public decimal? Num5
        {
            // Key 7004, from 6999 + 5.
            get => TermUtils.GetValue(_num5, 7004, this);
            set => SetField(ref _num5, TermUtils.ValueForSet(value, 7004, this));
        }
        private decimal? _num5;

        /// <summary>
        /// 数値６／数値_num6（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num6")]
        public decimal? Num6
        {
            get => TermUtils.GetValue(_num6, 7005, this);
            set => SetField(ref _num6, TermUtils.ValueForSet(value, 7005, this));
        }
        private decimal? _num6;

        /// <summary>
        /// 数値７／数値_num7（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num7")]
        public decimal? Num7
        {
            get => TermUtils.GetValue(_num7, 7006, this);
            set => SetField(ref _num7, TermUtils.ValueForSet(value, 7006, this));
        }
        private decimal? _num7;

        /// <summary>
        /// 数値８／数値_num8（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num8")]
        public decimal? Num8
        {
            get => TermUtils.GetValue(_num8, 7007, this);
            set => SetField(ref _num8, TermUtils.ValueForSet(value, 7007, this));
        }
        private decimal? _num8;

        /// <summary>
        /// 数値９／数値_num9（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num9")]
        public decimal? Num9
        {
            get => TermUtils.GetValue(_num9, 7008, this);
            set => SetField(ref _num9, TermUtils.ValueForSet(value, 7008, this));
        }
        private decimal? _num9;

        /// <summary>
        /// 数値１０／数値_num10（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num10")]
        public decimal? Num10
        {
            // Key 7009 for Num10. Getter and setter pass the same number.
            get => TermUtils.GetValue(_num10, 7009, this);
            set => SetField(ref _num10, TermUtils.ValueForSet(value, 7009, this));
        }
        private decimal? _num10;

        /// <summary>
        /// 数値１１／数値_num11（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num11")]
        public decimal? Num11
        {
            get => TermUtils.GetValue(_num11, 7010, this);
            set => SetField(ref _num11, TermUtils.ValueForSet(value, 7010, this));
        }
        private decimal? _num11;

        /// <summary>
        /// 数値１２／数値_num12（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num12")]
        public decimal? Num12
        {
            get => TermUtils.GetValue(_num12, 7011, this);
            set => SetField(ref _num12, TermUtils.ValueForSet(value, 7011, this));
        }
        private decimal? _num12;

        /// <summary>
        /// 数値１３／数値_num13（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num13")]
        public decimal? Num13
        {
            get => TermUtils.GetValue(_num13, 7012, this);
            set => SetField(ref _num13, TermUtils.ValueForSet(value, 7012, this));
        }
        private decimal? _num13;

        /// <summary>
        /// 数値１４／数値_num14（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num14")]
        public decimal? Num14
        {
            get => TermUtils.GetValue(_num14, 7013, this);
            set => SetField(ref _num14, TermUtils.ValueForSet(value, 7013, this));
        }
        private decimal? _num14;

        /// <summary>
        /// 数値１５／数値_num15（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num15")]
        public decimal? Num15
        {
            // Key 7014, from 6999 + 15.
            get => TermUtils.GetValue(_num15, 7014, this);
            set => SetField(ref _num15, TermUtils.ValueForSet(value, 7014, this));
        }
        private decimal? _num15;

        /// <summary>
        /// 数値１６／数値_num16（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num16")]
        public decimal? Num16
        {
            get => TermUtils.GetValue(_num16, 7015, this);
            set => SetField(ref _num16, TermUtils.ValueForSet(value, 7015, this));
        }
        private decimal? _num16;

        /// <summary>
        /// 数値１７／数値_num17（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num17")]
        public decimal? Num17
        {
            get => TermUtils.GetValue(_num17, 7016, this);
            set => SetField(ref _num17, TermUtils.ValueForSet(value, 7016, this));
        }
        private decimal? _num17;

        /// <summary>
        /// 数値１８／数値_num18（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num18")]
        public decimal? Num18
        {
            get => TermUtils.GetValue(_num18, 7017, this);
            set => SetField(ref _num18, TermUtils.ValueForSet(value, 7017, this));
        }
        private decimal? _num18;

        /// <summary>
        /// 数値１９／数値_num19（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num19")]
        public decimal? Num19
        {
            get => TermUtils.GetValue(_num19, 7018, this);
            set => SetField(ref _num19, TermUtils.ValueForSet(value, 7018, this));
        }
        private decimal? _num19;

        /// <summary>
        /// 数値２０／数値_num20（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("num20")]
        public decimal? Num20
        {
            // Last decimal slot, with key 7019. It sits directly before Int1's 7020, keeping the
            // keys in one unbroken run.
            get => TermUtils.GetValue(_num20, 7019, this);
            set => SetField(ref _num20, TermUtils.ValueForSet(value, 7019, this));
        }
        private decimal? _num20;

        /// <summary>
        /// 整数１／数値整数_int1（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int1")]
        public int? Int1
        {
            // Integer slots use 7019 + N, so Int1 gets 7020 and Int20 gets 7039.
            get => TermUtils.GetValue(_int1, 7020, this);
            // ValueForSet receives the value as int? under key 7020, and SetField stores its
            // result. No dependent notification follows.
            set => SetField(ref _int1, TermUtils.ValueForSet(value, 7020, this));
        }
        /// <summary>
        /// A null value means no integer is stored, which is separate from a stored 0.
        /// </summary>
        private int? _int1;

        /// <summary>
        /// 整数２／数値整数_int2（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int2")]
        public int? Int2
        {
            get => TermUtils.GetValue(_int2, 7021, this);
            set => SetField(ref _int2, TermUtils.ValueForSet(value, 7021, this));
        }
        private int? _int2;

        /// <summary>
        /// 整数３／数値整数_int3（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int3")]
        public int? Int3
        {
            get => TermUtils.GetValue(_int3, 7022, this);
            set => SetField(ref _int3, TermUtils.ValueForSet(value, 7022, this));
        }
        private int? _int3;

        /// <summary>
        /// 整数４／数値整数_int4（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int4")]
        public int? Int4
        {
            get => TermUtils.GetValue(_int4, 7023, this);
            set => SetField(ref _int4, TermUtils.ValueForSet(value, 7023, this));
        }
        private int? _int4;

        /// <summary>
        /// 整数５／数値整数_int5（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int5")]
        public int? Int5
        {
            // Key 7024, from 7019 + 5.
            get => TermUtils.GetValue(_int5, 7024, this);
            set => SetField(ref _int5, TermUtils.ValueForSet(value, 7024, this));
        }
        private int? _int5;

        /// <summary>
        /// 整数６／数値整数_int6（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int6")]
        public int? Int6
        {
            get => TermUtils.GetValue(_int6, 7025, this);
            set => SetField(ref _int6, TermUtils.ValueForSet(value, 7025, this));
        }
        private int? _int6;

        /// <summary>
        /// 整数７／数値整数_int7（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int7")]
        public int? Int7
        {
            get => TermUtils.GetValue(_int7, 7026, this);
            set => SetField(ref _int7, TermUtils.ValueForSet(value, 7026, this));
        }
        private int? _int7;

        /// <summary>
        /// 整数８／数値整数_int8（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int8")]
        public int? Int8
        {
            get => TermUtils.GetValue(_int8, 7027, this);
            set => SetField(ref _int8, TermUtils.ValueForSet(value, 7027, this));
        }
        private int? _int8;

        /// <summary>
        /// 整数９／数値整数_int9（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int9")]
        public int? Int9
        {
            get => TermUtils.GetValue(_int9, 7028, this);
            set => SetField(ref _int9, TermUtils.ValueForSet(value, 7028, this));
        }
        private int? _int9;

        /// <summary>
        /// 整数１０／数値整数_int10（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int10")]
        public int? Int10
        {
            // Key 7029 for Int10.
            get => TermUtils.GetValue(_int10, 7029, this);
            set => SetField(ref _int10, TermUtils.ValueForSet(value, 7029, this));
        }
        private int? _int10;

        /// <summary>
        /// 整数１１／数値整数_int11（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int11")]
        public int? Int11
        {
            get => TermUtils.GetValue(_int11, 7030, this);
            set => SetField(ref _int11, TermUtils.ValueForSet(value, 7030, this));
        }
        private int? _int11;

        /// <summary>
        /// 整数１２／数値整数_int12（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int12")]
        public int? Int12
        {
            get => TermUtils.GetValue(_int12, 7031, this);
            set => SetField(ref _int12, TermUtils.ValueForSet(value, 7031, this));
        }
        private int? _int12;

        /// <summary>
        /// 整数１３／数値整数_int13（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int13")]
        public int? Int13
        {
            get => TermUtils.GetValue(_int13, 7032, this);
            set => SetField(ref _int13, TermUtils.ValueForSet(value, 7032, this));
        }
        private int? _int13;

        /// <summary>
        /// 整数１４／数値整数_int14（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int14")]
        public int? Int14
        {
            get => TermUtils.GetValue(_int14, 7033, this);
            set => SetField(ref _int14, TermUtils.ValueForSet(value, 7033, this));
        }
        private int? _int14;

        /// <summary>
        /// 整数１５／数値整数_int15（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int15")]
        public int? Int15
        {
            // Key 7034, from 7019 + 15.
            get => TermUtils.GetValue(_int15, 7034, this);
            set => SetField(ref _int15, TermUtils.ValueForSet(value, 7034, this));
        }
        private int? _int15;

        /// <summary>
        /// 整数１６／数値整数_int16（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int16")]
        public int? Int16
        {
            get => TermUtils.GetValue(_int16, 7035, this);
            set => SetField(ref _int16, TermUtils.ValueForSet(value, 7035, this));
        }
        private int? _int16;

        /// <summary>
        /// 整数１７／数値整数_int17（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int17")]
        public int? Int17
        {
            get => TermUtils.GetValue(_int17, 7036, this);
            set => SetField(ref _int17, TermUtils.ValueForSet(value, 7036, this));
        }
        private int? _int17;

        /// <summary>
        /// 整数１８／数値整数_int18（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int18")]
        public int? Int18
        {
            get => TermUtils.GetValue(_int18, 7037, this);
            set => SetField(ref _int18, TermUtils.ValueForSet(value, 7037, this));
        }
        private int? _int18;

        /// <summary>
        /// 整数１９／数値整数_int19（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int19")]
        public int? Int19
        {
            get => TermUtils.GetValue(_int19, 7038, this);
            set => SetField(ref _int19, TermUtils.ValueForSet(value, 7038, this));
        }
        private int? _int19;

        /// <summary>
        /// 整数２０／数値整数_int20（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("int20")]
        public int? Int20
        {
            // Last integer slot, with key 7039. The next key, 7040, belongs to Check1.
            get => TermUtils.GetValue(_int20, 7039, this);
            set => SetField(ref _int20, TermUtils.ValueForSet(value, 7039, this));
        }
        private int? _int20;

        /// <summary>
        /// ｽｲｯﾁ１／ﾌﾗｸﾞ値１（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check1")]
        public bool Check1
        {
            // Boolean slots use 7039 + N, so Check1 gets 7040 and Check20 gets 7059. The type is
            // plain bool, so unlike the other slots there is no null state, and an unset field
            // reads as false before GetValue sees it.
            get => TermUtils.GetValue(_check1, 7040, this);
            // ValueForSet and SetField run in the same order as for the other slots, and
            // SetField's result is ignored.
            set => SetField(ref _check1, TermUtils.ValueForSet(value, 7040, this));
        }
        /// <summary>
        /// Maps to column check1. It is distinct from the unmapped Check flag near the top of the
        /// class.
        /// </summary>
        private bool _check1;

        /// <summary>
        /// ｽｲｯﾁ２／ﾌﾗｸﾞ値２（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check2")]
        public bool Check2
        {
            get => TermUtils.GetValue(_check2, 7041, this);
            set => SetField(ref _check2, TermUtils.ValueForSet(value, 7041, this));
        }
        private bool _check2;

        /// <summary>
        /// ｽｲｯﾁ３／ﾌﾗｸﾞ値３（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check3")]
        public bool Check3
        {
            get => TermUtils.GetValue(_check3, 7042, this);
            set => SetField(ref _check3, TermUtils.ValueForSet(value, 7042, this));
        }
        private bool _check3;

        /// <summary>
        /// ｽｲｯﾁ４／ﾌﾗｸﾞ値４（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check4")]
        public bool Check4
        {
            get => TermUtils.GetValue(_check4, 7043, this);
            set => SetField(ref _check4, TermUtils.ValueForSet(value, 7043, this));
        }
        private bool _check4;

        /// <summary>
        /// ｽｲｯﾁ５／ﾌﾗｸﾞ値５（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check5")]
        public bool Check5
        {
            // Key 7044, from 7039 + 5.
            get => TermUtils.GetValue(_check5, 7044, this);
            set => SetField(ref _check5, TermUtils.ValueForSet(value, 7044, this));
        }
        private bool _check5;

        /// <summary>
        /// ｽｲｯﾁ６／ﾌﾗｸﾞ値６（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check6")]
        public bool Check6
        {
            get => TermUtils.GetValue(_check6, 7045, this);
            set => SetField(ref _check6, TermUtils.ValueForSet(value, 7045, this));
        }
        private bool _check6;

        /// <summary>
        /// ｽｲｯﾁ７／ﾌﾗｸﾞ値７（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check7")]
        public bool Check7
        {
            get => TermUtils.GetValue(_check7, 7046, this);
            set => SetField(ref _check7, TermUtils.ValueForSet(value, 7046, this));
        }
        private bool _check7;

        /// <summary>
        /// ｽｲｯﾁ８／ﾌﾗｸﾞ値８（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check8")]
        public bool Check8
        {
            get => TermUtils.GetValue(_check8, 7047, this);
            set => SetField(ref _check8, TermUtils.ValueForSet(value, 7047, this));
        }
        private bool _check8;

        /// <summary>
        /// ｽｲｯﾁ９／ﾌﾗｸﾞ値９（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check9")]
        public bool Check9
        {
            get => TermUtils.GetValue(_check9, 7048, this);
            set => SetField(ref _check9, TermUtils.ValueForSet(value, 7048, this));
        }
        private bool _check9;

        /// <summary>
        /// ｽｲｯﾁ１０／ﾌﾗｸﾞ値１０（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check10")]
        public bool Check10
        {
            // Key 7049 for Check10.
            get => TermUtils.GetValue(_check10, 7049, this);
            set => SetField(ref _check10, TermUtils.ValueForSet(value, 7049, this));
        }
        private bool _check10;

        /// <summary>
        /// ｽｲｯﾁ１１／ﾌﾗｸﾞ値１１（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check11")]
        public bool Check11
        {
            get => TermUtils.GetValue(_check11, 7050, this);
            set => SetField(ref _check11, TermUtils.ValueForSet(value, 7050, this));
        }
        private bool _check11;

        /// <summary>
        /// ｽｲｯﾁ１２／ﾌﾗｸﾞ値１２（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check12")]
        public bool Check12
        {
            get => TermUtils.GetValue(_check12, 7051, this);
            set => SetField(ref _check12, TermUtils.ValueForSet(value, 7051, this));
        }
        private bool _check12;

        /// <summary>
        /// ｽｲｯﾁ１３／ﾌﾗｸﾞ値１３（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check13")]
        public bool Check13
        {
            get => TermUtils.GetValue(_check13, 7052, this);
            set => SetField(ref _check13, TermUtils.ValueForSet(value, 7052, this));
        }
        private bool _check13;

        /// <summary>
        /// ｽｲｯﾁ１４／ﾌﾗｸﾞ値１４（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check14")]
        public bool Check14
        {
            get => TermUtils.GetValue(_check14, 7053, this);
            set => SetField(ref _check14, TermUtils.ValueForSet(value, 7053, this));
        }
        private bool _check14;

        /// <summary>
        /// ｽｲｯﾁ１５／ﾌﾗｸﾞ値１５（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check15")]
        public bool Check15
        {
            // Key 7054, from 7039 + 15.
            get => TermUtils.GetValue(_check15, 7054, this);
            set => SetField(ref _check15, TermUtils.ValueForSet(value, 7054, this));
        }
        private bool _check15;

        /// <summary>
        /// ｽｲｯﾁ１６／ﾌﾗｸﾞ値１６（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check16")]
        public bool Check16
        {
            get => TermUtils.GetValue(_check16, 7055, this);
            set => SetField(ref _check16, TermUtils.ValueForSet(value, 7055, this));
        }
        private bool _check16;

        /// <summary>
        /// ｽｲｯﾁ１７／ﾌﾗｸﾞ値１７（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check17")]
        public bool Check17
        {
            get => TermUtils.GetValue(_check17, 7056, this);
            set => SetField(ref _check17, TermUtils.ValueForSet(value, 7056, this));
        }
        private bool _check17;

        /// <summary>
        /// ｽｲｯﾁ１８／ﾌﾗｸﾞ値１８（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check18")]
        public bool Check18
        {
            get => TermUtils.GetValue(_check18, 7057, this);
            set => SetField(ref _check18, TermUtils.ValueForSet(value, 7057, this));
        }
        private bool _check18;

        /// <summary>
        /// ｽｲｯﾁ１９／ﾌﾗｸﾞ値１９（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check19")]
        public bool Check19
        {
            get => TermUtils.GetValue(_check19, 7058, this);
            set => SetField(ref _check19, TermUtils.ValueForSet(value, 7058, this));
        }
        private bool _check19;

        /// <summary>
        /// ｽｲｯﾁ２０／ﾌﾗｸﾞ値２０（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("check20")]
        public bool Check20
        {
            // Last boolean slot, with key 7059. Date1 follows with 7060.
            get => TermUtils.GetValue(_check20, 7059, this);
            set => SetField(ref _check20, TermUtils.ValueForSet(value, 7059, this));
        }
        private bool _check20;

        /// <summary>
        /// 日付１／追加日付１（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date1")]
        public DateTime? Date1
        {
            // Reads use key 7060, following 7059 + N like every date slot. Of the twenty date
            // slots, only Date1's setter has side effects.
            get => TermUtils.GetValue(_date1, 7060, this);
            set
            {
                // Everything in this block runs only when SetField returns true. Otherwise Period1
                // and Base.Date keep whatever they already held.
                if (SetField(ref _date1, TermUtils.ValueForSet(value, 7060, this)))
                {
                    // Uses the stored _date1, meaning the ValueForSet result, rather than the raw
                    // value or the Date1 getter, so Period1 follows what was actually kept. A
                    // stored date gives DateUtils.GetPeriod of that date, and null clears Period1.
                    // The assignment goes through Period1's own setter, so ValueForSet under key
                    // 7120 is applied to it as well.
                    this.Period1 = _date1 is not null ? DateUtils.GetPeriod(_date1.Value) : null;
                    // When Base is null, the sync is skipped rather than dereferenced, and
                    // Base.Date is not updated by this assignment.
                    if (this.Base is not null)
                    {
                        // Base.Date mirrors Date1 while a date is stored and falls back to
                        // CreatedAt when Date1 is cleared. For example, assigning null to Date1
                        // sets Period1 to null and Base.Date to this.CreatedAt. The cast only runs
                        // on the branch where _date1 is non-null.
                        this.Base.Date = _date1 is not null ? (DateTime)_date1 : this.CreatedAt;
                    }
                }
            }
        }
        /// <summary>
        /// Read directly by the setter above to derive Period1 and Base.Date. Outside code reads it
        /// through Date1 and its GetValue pass.
        /// </summary>
        private DateTime? _date1;

        /// <summary>
        /// 日付２／追加日付２（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date2")]
        public DateTime? Date2
        {
            // Key 7061. Date2 to Date20 are plain slots, and no Period or Base update follows a
            // change to them.
            get => TermUtils.GetValue(_date2, 7061, this);
            // Only stores the value. Changing Date2 leaves Period1 and Base.Date untouched.
            set => SetField(ref _date2, TermUtils.ValueForSet(value, 7061, this));
        }
        private DateTime? _date2;

        /// <summary>
        /// 日付３／追加日付３（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date3")]
        public DateTime? Date3
        {
            get => TermUtils.GetValue(_date3, 7062, this);
            set => SetField(ref _date3, TermUtils.ValueForSet(value, 7062, this));
        }
        private DateTime? _date3;

        /// <summary>
        /// 日付４／追加日付４（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date4")]
        public DateTime? Date4
        {
            get => TermUtils.GetValue(_date4, 7063, this);
            set => SetField(ref _date4, TermUtils.ValueForSet(value, 7063, this));
        }
        private DateTime? _date4;

        /// <summary>
        /// 日付５／追加日付５（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date5")]
        public DateTime? Date5
        {
            get => TermUtils.GetValue(_date5, 7064, this);
            set => SetField(ref _date5, TermUtils.ValueForSet(value, 7064, this));
        }
        private DateTime? _date5;

        /// <summary>
        /// 日付６／追加日付６（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date6")]
        public DateTime? Date6
        {
            get => TermUtils.GetValue(_date6, 7065, this);
            set => SetField(ref _date6, TermUtils.ValueForSet(value, 7065, this));
        }
        private DateTime? _date6;

        /// <summary>
        /// 日付７／追加日付７（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date7")]
        public DateTime? Date7
        {
            get => TermUtils.GetValue(_date7, 7066, this);
            set => SetField(ref _date7, TermUtils.ValueForSet(value, 7066, this));
        }
        private DateTime? _date7;

        /// <summary>
        /// 日付８／追加日付８（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date8")]
        public DateTime? Date8
        {
            get => TermUtils.GetValue(_date8, 7067, this);
            set => SetField(ref _date8, TermUtils.ValueForSet(value, 7067, this));
        }
        private DateTime? _date8;

        /// <summary>
        /// 日付９／追加日付９（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date9")]
        public DateTime? Date9
        {
            get => TermUtils.GetValue(_date9, 7068, this);
            set => SetField(ref _date9, TermUtils.ValueForSet(value, 7068, this));
        }
        private DateTime? _date9;

        /// <summary>
        /// 日付１０／追加日付１０（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date10")]
        public DateTime? Date10
        {
            // Key 7069, from 7059 + 10.
            get => TermUtils.GetValue(_date10, 7069, this);
            set => SetField(ref _date10, TermUtils.ValueForSet(value, 7069, this));
        }
        private DateTime? _date10;

        /// <summary>
        /// 日付１１／追加日付１１（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date11")]
        public DateTime? Date11
        {
            get => TermUtils.GetValue(_date11, 7070, this);
            set => SetField(ref _date11, TermUtils.ValueForSet(value, 7070, this));
        }
        private DateTime? _date11;

        /// <summary>
        /// 日付１２／追加日付１２（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date12")]
        public DateTime? Date12
        {
            get => TermUtils.GetValue(_date12, 7071, this);
            set => SetField(ref _date12, TermUtils.ValueForSet(value, 7071, this));
        }
        private DateTime? _date12;

        /// <summary>
        /// 日付１３／追加日付１３（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date13")]
        public DateTime? Date13
        {
            get => TermUtils.GetValue(_date13, 7072, this);
            set => SetField(ref _date13, TermUtils.ValueForSet(value, 7072, this));
        }
        private DateTime? _date13;

        /// <summary>
        /// 日付１４／追加日付１４（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date14")]
        public DateTime? Date14
        {
            get => TermUtils.GetValue(_date14, 7073, this);
            set => SetField(ref _date14, TermUtils.ValueForSet(value, 7073, this));
        }
        private DateTime? _date14;

        /// <summary>
        /// 日付１５／追加日付１５（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date15")]
        public DateTime? Date15
        {
            get => TermUtils.GetValue(_date15, 7074, this);
            set => SetField(ref _date15, TermUtils.ValueForSet(value, 7074, this));
        }
        private DateTime? _date15;

        /// <summary>
        /// 日付１６／追加日付１６（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date16")]
        public DateTime? Date16
        {
            get => TermUtils.GetValue(_date16, 7075, this);
            set => SetField(ref _date16, TermUtils.ValueForSet(value, 7075, this));
        }
        private DateTime? _date16;

        /// <summary>
        /// 日付１７／追加日付１７（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date17")]
        public DateTime? Date17
        {
            get => TermUtils.GetValue(_date17, 7076, this);
            set => SetField(ref _date17, TermUtils.ValueForSet(value, 7076, this));
        }
        private DateTime? _date17;

        /// <summary>
        /// 日付１８／追加日付１８（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date18")]
        public DateTime? Date18
        {
            get => TermUtils.GetValue(_date18, 7077, this);
            set => SetField(ref _date18, TermUtils.ValueForSet(value, 7077, this));
        }
        private DateTime? _date18;

        /// <summary>
        /// 日付１９／追加日付１９（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date19")]
        public DateTime? Date19
        {
            get => TermUtils.GetValue(_date19, 7078, this);
            set => SetField(ref _date19, TermUtils.ValueForSet(value, 7078, this));
        }
        private DateTime? _date19;

        /// <summary>
        /// 日付２０／追加日付２０（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("date20")]
        public DateTime? Date20
        {
            // Last date slot, with key 7079. The time slots start at 7080.
            get => TermUtils.GetValue(_date20, 7079, this);
            set => SetField(ref _date20, TermUtils.ValueForSet(value, 7079, this));
        }
        private DateTime? _date20;

        /// <summary>
        /// 時間１／追加時間１（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time1")]
        public TimeSpan? Time1
        {
            // Time slots use 7079 + N, so Time1 gets 7080 and Time20 gets 7099.
            get => TermUtils.GetValue(_time1, 7080, this);
            // The nullable TimeSpan passes through ValueForSet under 7080 before SetField stores
            // it. Nothing depends on it.
            set => SetField(ref _time1, TermUtils.ValueForSet(value, 7080, this));
        }
        /// <summary>
        /// A null value means no time is stored for this slot.
        /// </summary>
        private TimeSpan? _time1;

        /// <summary>
        /// 時間２／追加時間２（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time2")]
        public TimeSpan? Time2
        {
            get => TermUtils.GetValue(_time2, 7081, this);
            set => SetField(ref _time2, TermUtils.ValueForSet(value, 7081, this));
        }
        private TimeSpan? _time2;

        /// <summary>
        /// 時間３／追加時間３（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time3")]
        public TimeSpan? Time3
        {
            get => TermUtils.GetValue(_time3, 7082, this);
            set => SetField(ref _time3, TermUtils.ValueForSet(value, 7082, this));
        }
        private TimeSpan? _time3;

        /// <summary>
        /// 時間４／追加時間４（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time4")]
        public TimeSpan? Time4
        {
            get => TermUtils.GetValue(_time4, 7083, this);
            set => SetField(ref _time4, TermUtils.ValueForSet(value, 7083, this));
        }
        private TimeSpan? _time4;

        /// <summary>
        /// 時間５／追加時間５（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time5")]
        public TimeSpan? Time5
        {
            // Key 7084, from 7079 + 5.
            get => TermUtils.GetValue(_time5, 7084, this);
            set => SetField(ref _time5, TermUtils.ValueForSet(value, 7084, this));
        }
        private TimeSpan? _time5;

        /// <summary>
        /// 時間６／追加時間６（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time6")]
        public TimeSpan? Time6
        {
            get => TermUtils.GetValue(_time6, 7085, this);
            set => SetField(ref _time6, TermUtils.ValueForSet(value, 7085, this));
        }
        private TimeSpan? _time6;

        /// <summary>
        /// 時間７／追加時間７（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time7")]
        public TimeSpan? Time7
        {
            get => TermUtils.GetValue(_time7, 7086, this);
            set => SetField(ref _time7, TermUtils.ValueForSet(value, 7086, this));
        }
        private TimeSpan? _time7;

        /// <summary>
        /// 時間８／追加時間８（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time8")]
        public TimeSpan? Time8
        {
            get => TermUtils.GetValue(_time8, 7087, this);
            set => SetField(ref _time8, TermUtils.ValueForSet(value, 7087, this));
        }
        private TimeSpan? _time8;

        /// <summary>
        /// 時間９／追加時間９（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time9")]
        public TimeSpan? Time9
        {
            get => TermUtils.GetValue(_time9, 7088, this);
            set => SetField(ref _time9, TermUtils.ValueForSet(value, 7088, this));
        }
        private TimeSpan? _time9;

        /// <summary>
        /// 時間１０／追加時間１０（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time10")]
        public TimeSpan? Time10
        {
            // Key 7089 for Time10.
            get => TermUtils.GetValue(_time10, 7089, this);
            set => SetField(ref _time10, TermUtils.ValueForSet(value, 7089, this));
        }
        private TimeSpan? _time10;

        /// <summary>
        /// 時間１１／追加時間１１（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time11")]
        public TimeSpan? Time11
        {
            get => TermUtils.GetValue(_time11, 7090, this);
            set => SetField(ref _time11, TermUtils.ValueForSet(value, 7090, this));
        }
        private TimeSpan? _time11;

        /// <summary>
        /// 時間１２／追加時間１２（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time12")]
        public TimeSpan? Time12
        {
            get => TermUtils.GetValue(_time12, 7091, this);
            set => SetField(ref _time12, TermUtils.ValueForSet(value, 7091, this));
        }
        private TimeSpan? _time12;

        /// <summary>
        /// 時間１３／追加時間１３（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time13")]
        public TimeSpan? Time13
        {
            get => TermUtils.GetValue(_time13, 7092, this);
            set => SetField(ref _time13, TermUtils.ValueForSet(value, 7092, this));
        }
        private TimeSpan? _time13;

        /// <summary>
        /// 時間１４／追加時間１４（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time14")]
        public TimeSpan? Time14
        {
            get => TermUtils.GetValue(_time14, 7093, this);
            set => SetField(ref _time14, TermUtils.ValueForSet(value, 7093, this));
        }
        private TimeSpan? _time14;

        /// <summary>
        /// 時間１５／追加時間１５（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time15")]
        public TimeSpan? Time15
        {
            // Key 7094, from 7079 + 15.
            get => TermUtils.GetValue(_time15, 7094, this);
            set => SetField(ref _time15, TermUtils.ValueForSet(value, 7094, this));
        }
        private TimeSpan? _time15;

        /// <summary>
        /// 時間１６／追加時間１６（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time16")]
        public TimeSpan? Time16
        {
            get => TermUtils.GetValue(_time16, 7095, this);
            set => SetField(ref _time16, TermUtils.ValueForSet(value, 7095, this));
        }
        private TimeSpan? _time16;

        /// <summary>
        /// 時間１７／追加時間１７（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time17")]
        public TimeSpan? Time17
        {
            get => TermUtils.GetValue(_time17, 7096, this);
            set => SetField(ref _time17, TermUtils.ValueForSet(value, 7096, this));
        }
        private TimeSpan? _time17;

        /// <summary>
        /// 時間１８／追加時間１８（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time18")]
        public TimeSpan? Time18
        {
            get => TermUtils.GetValue(_time18, 7097, this);
            set => SetField(ref _time18, TermUtils.ValueForSet(value, 7097, this));
        }
        private TimeSpan? _time18;

        /// <summary>
        /// 時間１９／追加時間１９（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time19")]
        public TimeSpan? Time19
        {
            get => TermUtils.GetValue(_time19, 7098, this);
            set => SetField(ref _time19, TermUtils.ValueForSet(value, 7098, this));
        }
        private TimeSpan? _time19;

        /// <summary>
        /// 時間２０／追加時間２０（表示：display、画面タイトルは設定データ参照）を取得、設定する
        /// </summary>
        [Column("time20")]
        public TimeSpan? Time20
        {
            // Last time slot, with key 7099, directly before Category1Id's 7100.
            get => TermUtils.GetValue(_time20, 7099, this);
            set => SetField(ref _time20, TermUtils.ValueForSet(value, 7099, this));
        }
        private TimeSpan? _time20;

        /// <summary>
        /// ｶﾃｺﾞﾘ１／追加カテゴリー１にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate1_id")]
        public int? Category1Id
        {
            // Category ids use 7099 + N, so Category1Id gets 7100 and Category20Id gets 7119. The
            // id is its own column and is not derived from the Category1 navigation, so the two
            // can hold different rows.
            get => TermUtils.GetValue(_category1Id, 7100, this);
            // Setting the id does not touch Category1, Category1Items or Category1Order, and it
            // raises no notification for them. A bound Category1Order shows the new order only
            // when it is read again.
            set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 7100, this));
        }
        /// <summary>
        /// Stores the id of the related category row, or null when none is chosen.
        /// </summary>
        private int? _category1Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory1_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category1
        {
            // Returns the held object as is, with no TermUtils pass. It can therefore be null even
            // when Category1Id has a value.
            get => _category1;
            // Stored through SetField with no key. Assigning an object here does not copy its id
            // into Category1Id. The property is virtual, so a derived type can override both
            // accessors.
            set => SetField(ref _category1, value);
        }
        /// <summary>
        /// No Column attribute sits on the navigation, so only Category1Id carries the mapped
        /// value.
        /// </summary>
        private Category _category1;

        /// <summary>
        /// 【Uio用】カテゴリー１の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category1Items
        {
            // Built by CategoryUtils.GetComboBoxItems on every read, with InfoTypes.X, the
            // Category1 name and this entity, and nothing is cached in this class. A bound list
            // picks up changes only when ChangeItemSourceBinding is called with "1", which raises
            // this property's name after storing the new Context.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category1, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ２／追加カテゴリー２にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate2_id")]
        public int? Category2Id
        {
            // Key 7101 for the second category id.
            get => TermUtils.GetValue(_category2Id, 7101, this);
            set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 7101, this));
        }
        private int? _category2Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー２からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory2_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category2
        {
            // Independent of Category2Id, like every navigation here: the getter returns the
            // stored object unchanged.
            get => _category2;
            set => SetField(ref _category2, value);
        }
        private Category _category2;

        /// <summary>
        /// 【Uio用】カテゴリー２の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category2Items
        {
            // Refreshed for bindings only through ChangeItemSourceBinding with "2".
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category2, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ３／追加カテゴリー３にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate3_id")]
        public int? Category3Id
        {
            get => TermUtils.GetValue(_category3Id, 7102, this);
            set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 7102, this));
        }
        private int? _category3Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー３からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory3_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category3
        {
            get => _category3;
            set => SetField(ref _category3, value);
        }
        private Category _category3;

        /// <summary>
        /// 【Uio用】カテゴリー３の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category3Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category3, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ４／追加カテゴリー４にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate4_id")]
        public int? Category4Id
        {
            get => TermUtils.GetValue(_category4Id, 7103, this);
            set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 7103, this));
        }
        private int? _category4Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー４からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory4_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category4
        {
            get => _category4;
            set => SetField(ref _category4, value);
        }
        private Category _category4;

        /// <summary>
        /// 【Uio用】カテゴリー４の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category4Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category4, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ５／追加カテゴリー５にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate5_id")]
        public int? Category5Id
        {
            // Key 7104, from 7099 + 5.
            get => TermUtils.GetValue(_category5Id, 7104, this);
            set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 7104, this));
        }
        private int? _category5Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー５からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory5_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category5
        {
            get => _category5;
            set => SetField(ref _category5, value);
        }
        private Category _category5;

        /// <summary>
        /// 【Uio用】カテゴリー５の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category5Items
        {
            // Passes CategoryNames.Category5, so the list is requested for the fifth slot. It is
            // refreshed by ChangeItemSourceBinding with "5".
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category5, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ６／追加カテゴリー６にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate6_id")]
        public int? Category6Id
        {
            get => TermUtils.GetValue(_category6Id, 7105, this);
            set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 7105, this));
        }
        private int? _category6Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー６からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory6_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category6
        {
            get => _category6;
            set => SetField(ref _category6, value);
        }
        private Category _category6;

        /// <summary>
        /// 【Uio用】カテゴリー６の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category6Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category6, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ７／追加カテゴリー７にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate7_id")]
        public int? Category7Id
        {
            // Key 7106 for Category7Id.
            get => TermUtils.GetValue(_category7Id, 7106, this);
            set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 7106, this));
        }
        private int? _category7Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー７からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory7_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category7
        {
            get => _category7;
            set => SetField(ref _category7, value);
        }
        private Category _category7;

        /// <summary>
        /// 【Uio用】カテゴリー７の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category7Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category7, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ８／追加カテゴリー８にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate8_id")]
        public int? Category8Id
        {
            get => TermUtils.GetValue(_category8Id, 7107, this);
            set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 7107, this));
        }
        private int? _category8Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー８からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory8_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category8
        {
            get => _category8;
            set => SetField(ref _category8, value);
        }
        private Category _category8;

        /// <summary>
        /// 【Uio用】カテゴリー８の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category8Items
        {
            // Refreshed by ChangeItemSourceBinding with "8". Every read calls GetComboBoxItems
            // again.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category8, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ９／追加カテゴリー９にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate9_id")]
        public int? Category9Id
        {
            get => TermUtils.GetValue(_category9Id, 7108, this);
            set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 7108, this));
        }
        private int? _category9Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー９からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory9_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category9
        {
            get => _category9;
            set => SetField(ref _category9, value);
        }
        private Category _category9;

        /// <summary>
        /// 【Uio用】カテゴリー９の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category9Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category9, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１０／追加カテゴリー１０にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate10_id")]
        public int? Category10Id
        {
            // Key 7109, from 7099 + 10.
            get => TermUtils.GetValue(_category10Id, 7109, this);
            set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 7109, this));
        }
        private int? _category10Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１０からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory10_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category10
        {
            // Returns the stored Category10 object, which is null until something assigns it.
            get => _category10;
            set => SetField(ref _category10, value);
        }
        private Category _category10;

        /// <summary>
        /// 【Uio用】カテゴリー１０の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category10Items
        {
            // Matched by the exact string "10" in ChangeItemSourceBinding, which is a separate
            // case from "1".
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category10, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１１／追加カテゴリー１１にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate11_id")]
        public int? Category11Id
        {
            get => TermUtils.GetValue(_category11Id, 7110, this);
            set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 7110, this));
        }
        private int? _category11Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１１からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory11_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category11
        {
            get => _category11;
            set => SetField(ref _category11, value);
        }
        private Category _category11;

        /// <summary>
        /// 【Uio用】カテゴリー１１の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category11Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category11, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１２／追加カテゴリー１２にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate12_id")]
        public int? Category12Id
        {
            get => TermUtils.GetValue(_category12Id, 7111, this);
            set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 7111, this));
        }
        private int? _category12Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１２からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory12_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category12
        {
            get => _category12;
            set => SetField(ref _category12, value);
        }
        private Category _category12;

        /// <summary>
        /// 【Uio用】カテゴリー１２の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category12Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category12, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１３／追加カテゴリー１３にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate13_id")]
        public int? Category13Id
        {
            // Key 7112 for Category13Id.
            get => TermUtils.GetValue(_category13Id, 7112, this);
            set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 7112, this));
        }
        private int? _category13Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１３からの参照ナビゲーションプロパティ
        ///
        /// (Utilでこのcategory13_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category13
        {
            // Plain SetField-backed navigation for the thirteenth slot, with no key.
            get => _category13;
            set => SetField(ref _category13, value);
        }
        private Category _category13;

        /// <summary>
        /// 【Uio用】カテゴリー１３の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category13Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category13, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１４／追加カテゴリー１４にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate14_id")]
        public int? Category14Id
        {
            get => TermUtils.GetValue(_category14Id, 7113, this);
            set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 7113, this));
        }
        private int? _category14Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１４からの参照ナビゲーションプロパティ
        ///
        /// (Utilでこのcategory14_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category14
        {
            get => _category14;
            set => SetField(ref _category14, value);
        }
        private Category _category14;

        /// <summary>
        /// 【Uio用】カテゴリー１４の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category14Items
        {
            // Refreshed by ChangeItemSourceBinding with "14".
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category14, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１５／追加カテゴリー１５にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate15_id")]
        public int? Category15Id
        {
            get => TermUtils.GetValue(_category15Id, 7114, this);
            set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 7114, this));
        }
        private int? _category15Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１５からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory15_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category15
        {
            get => _category15;
            set => SetField(ref _category15, value);
        }
        private Category _category15;

        /// <summary>
        /// 【Uio用】カテゴリー１５の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category15Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category15, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１６／追加カテゴリー１６にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate16_id")]
        public int? Category16Id
        {
            // Key 7115, from 7099 + 16.
            get => TermUtils.GetValue(_category16Id, 7115, this);
            set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 7115, this));
        }
        private int? _category16Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１６からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory16_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category16
        {
            get => _category16;
            set => SetField(ref _category16, value);
        }
        private Category _category16;

        /// <summary>
        /// 【Uio用】カテゴリー１６の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category16Items
        {
            // Refreshed by ChangeItemSourceBinding with "16".
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category16, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１７／追加カテゴリー１７にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate17_id")]
        public int? Category17Id
        {
            get => TermUtils.GetValue(_category17Id, 7116, this);
            set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 7116, this));
        }
        private int? _category17Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１７からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory17_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category17
        {
            get => _category17;
            set => SetField(ref _category17, value);
        }
        private Category _category17;

        /// <summary>
        /// 【Uio用】カテゴリー１７の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category17Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category17, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１８／追加カテゴリー１８にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate18_id")]
        public int? Category18Id
        {
            get => TermUtils.GetValue(_category18Id, 7117, this);
            set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 7117, this));
        }
        private int? _category18Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１８からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory18_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category18
        {
            get => _category18;
            set => SetField(ref _category18, value);
        }
        private Category _category18;

        /// <summary>
        /// 【Uio用】カテゴリー１８の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category18Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category18, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ１９／追加カテゴリー１９にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate19_id")]
        public int? Category19Id
        {
            // Key 7118 for Category19Id.
            get => TermUtils.GetValue(_category19Id, 7118, this);
            set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 7118, this));
        }
        private int? _category19Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー１９からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory19_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category19
        {
            get => _category19;
            set => SetField(ref _category19, value);
        }
        private Category _category19;

        /// <summary>
        /// 【Uio用】カテゴリー１９の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category19Items
        {
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category19, this);
        }

        /// <summary>
        /// ｶﾃｺﾞﾘ２０／追加カテゴリー２０にあるカテゴリー情報エンティティのID値を取得、設定する（一覧検索でバインドエラーになったので、RelationShipを外す。view使用の一覧では、idを使った方が動作が速い。空だった場合は、パフォーマンスが悪い値を返してくるが、空使用の一覧検索は非仕様）
        /// </summary>
        [Column("cate20_id")]
        public int? Category20Id
        {
            // Last category id, with key 7119. Period1's 7120 ends the run.
            get => TermUtils.GetValue(_category20Id, 7119, this);
            set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 7119, this));
        }
        private int? _category20Id;

        /// <summary>
        /// 情報エンティティにあるカテゴリー２０からの参照ナビゲーションプロパティを取得、設定する
        ///
        /// (Utilでこのcategory20_idを使用する際に、db contextオブジェクト(DB)がdetachedな状態になっていても参照できるようにforginkeyだけを提供する。ナビゲーションのidはコンテキスト中のオブジェクトが再生成されてしまうと
        /// 参照できないのでdb contextが生きている時にだけidを使用する。データベース上のデータは削除されないので、ナビゲーション参照時に再読み込みを行えばよい
        /// </summary>
        public virtual Category Category20
        {
            // Last navigation. It is still independent of Category20Id.
            get => _category20;
            // Stores the object through SetField. Category20Id keeps its previous value.
            set => SetField(ref _category20, value);
        }
        private Category _category20;

        /// <summary>
        /// 【Uio用】カテゴリー２０の一覧集合を取得する（コンボボックス等で使用）、カテゴリー一覧集合設定時にトリガーするイベント（メニューボタン表示切替）
        /// </summary>
        [NotMapped]
        public ObservableCollection<Category> Category20Items
        {
            // Last combo list. It is refreshed by ChangeItemSourceBinding with "20", the highest
            // case the method handles.
            get => CategoryUtils.GetComboBoxItems(InfoTypes.X, CategoryNames.Category20, this);
        }

        /// <summary>
        /// 期間１／期間１
        /// </summary>
        [Column("period1")]
        public int? Period1
        {
            // Key 7120, the last in the run and one past Category20Id's 7119.
            get => TermUtils.GetValue(_period1, 7120, this);
            // Written both directly and by the Date1 setter, which assigns DateUtils.GetPeriod of
            // the stored date or null. A direct write is not checked against Date1, so whichever
            // assignment runs last decides the stored value.
            set => SetField(ref _period1, TermUtils.ValueForSet(value, 7120, this));
        }
        /// <summary>
        /// Holds the period as int?. It becomes null when Date1 is cleared through its setter.
        /// </summary>
        private int? _period1;

        /// <summary>
        /// Uio専用！カテゴリー一覧の参照に使用するコンテキストを取得、設定する
        /// </summary>
        public PrisarixEntities Context { set; get; } = null;

        /// <summary>
        /// Uio専用！ﾀｰｹﾞｯﾄの情報カテゴリー属性の値が変更された場合にﾀﾞｳﾝﾘｽﾄのｲﾝﾒﾓﾘの参照を変更するメソッド
        /// </summary>
        /// <param name="tgtCategory">target属性を設定した情報カテゴリーの属性値（1～20）</param>
        public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
        {
            // The whole body sits in a try block whose catch discards any exception. A failure in
            // the assignment, in OnPropertyChanged or in anything that call runs never reaches the
            // caller.
            try
            {
                // The context is stored first, for every input whether matched or not, so code
                // that reacts to the notification below finds the new context on this entity,
                // including GetComboBoxItems, which receives this. Passing null clears it.
                this.Context = context;
                // Matching is by exact string. "1" to "20" each select one list, while "01", " 7",
                // "Category7" or null fall through to default and notify nothing. For example,
                // "12" raises Category12Items and nothing else.
                switch (tgtCategory)
                {
                    // Each case names exactly one CategoryNItems property. The literal has to
                    // match that property's name for a bound list to re-read.
                    case "1":
                        // Tells bindings that Category1Items changed. The next read calls
                        // GetComboBoxItems again with the context stored above.
                        this.OnPropertyChanged("Category1Items");
                        break;
                    case "2":
                        this.OnPropertyChanged("Category2Items");
                        break;
                    case "3":
                        this.OnPropertyChanged("Category3Items");
                        break;
                    case "4":
                        this.OnPropertyChanged("Category4Items");
                        break;
                    case "5":
                        this.OnPropertyChanged("Category5Items");
                        break;
                    case "6":
                        this.OnPropertyChanged("Category6Items");
                        break;
                    case "7":
                        this.OnPropertyChanged("Category7Items");
                        break;
                    case "8":
                        this.OnPropertyChanged("Category8Items");
                        break;
                    case "9":
                        this.OnPropertyChanged("Category9Items");
                        break;
                    // "10" maps to Category10Items, not Category1Items, because the whole string
                    // is compared, never a prefix.
                    case "10":
                        this.OnPropertyChanged("Category10Items");
                        break;
                    case "11":
                        this.OnPropertyChanged("Category11Items");
                        break;
                    case "12":
                        this.OnPropertyChanged("Category12Items");
                        break;
                    case "13":
                        this.OnPropertyChanged("Category13Items");
                        break;
                    case "14":
                        this.OnPropertyChanged("Category14Items");
                        break;
                    case "15":
                        this.OnPropertyChanged("Category15Items");
                        break;
                    case "16":
                        this.OnPropertyChanged("Category16Items");
                        break;
                    case "17":
                        this.OnPropertyChanged("Category17Items");
                        break;
                    case "18":
                        this.OnPropertyChanged("Category18Items");
                        break;
                    case "19":
                        this.OnPropertyChanged("Category19Items");
                        break;
                    // Highest handled target. Inputs above "20" reach default.
                    case "20":
                        this.OnPropertyChanged("Category20Items");
                        break;
                    // Unknown targets do nothing beyond the Context assignment already made.
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                //何もしない。
            }
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category1Order
        {
            // Computed on each read by CategoryUtils.GetCategoryOrder. It receives Category1Id
            // through its getter, so after GetValue under key 7100, plus the Category1 name and
            // this entity. With NotMapped and no setter it is never stored, and no member of this
            // class raises a change for it, so a bound view sees a new order only when it reads
            // the property again.
            get => CategoryUtils.GetCategoryOrder(this.Category1Id, CategoryNames.Category1, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category2Order
        {
            // Feeds Category2Id, read with key 7101, into the same lookup for the second slot.
            get => CategoryUtils.GetCategoryOrder(this.Category2Id, CategoryNames.Category2, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category3Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category3Id, CategoryNames.Category3, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category4Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category4Id, CategoryNames.Category4, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category5Order
        {
            // Uses Category5Id and CategoryNames.Category5. The id and the name have to refer to
            // the same slot for the lookup to match.
            get => CategoryUtils.GetCategoryOrder(this.Category5Id, CategoryNames.Category5, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category6Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category6Id, CategoryNames.Category6, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category7Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category7Id, CategoryNames.Category7, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category8Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category8Id, CategoryNames.Category8, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category9Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category9Id, CategoryNames.Category9, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category10Order
        {
            // Reads Category10Id with key 7109, not Category1Id.
            get => CategoryUtils.GetCategoryOrder(this.Category10Id, CategoryNames.Category10, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category11Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category11Id, CategoryNames.Category11, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category12Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category12Id, CategoryNames.Category12, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category13Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category13Id, CategoryNames.Category13, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category14Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category14Id, CategoryNames.Category14, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category15Order
        {
            // Feeds Category15Id, read with key 7114, into the lookup.
            get => CategoryUtils.GetCategoryOrder(this.Category15Id, CategoryNames.Category15, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category16Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category16Id, CategoryNames.Category16, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category17Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category17Id, CategoryNames.Category17, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category18Order
        {
            get => CategoryUtils.GetCategoryOrder(this.Category18Id, CategoryNames.Category18, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category19Order
        {
            // Feeds Category19Id, read with key 7118, into the lookup.
            get => CategoryUtils.GetCategoryOrder(this.Category19Id, CategoryNames.Category19, this);
        }

        /// <summary>
        /// UIO専用！展開順を【保存、読み込み用に頭5ケタの展開順】取得する／FKのユーティリティ呼び出しはコンテキストが生きていないと再ログイン時に無限ローディングになる
        /// </summary>
        [NotMapped]
        public int? Category20Order
        {
            // Feeds Category20Id, read with key 7119, into the lookup. Type, declared next, is
            // fixed at InfoTypes.X, the same value that every CategoryNItems getter passes to
            // GetComboBoxItems.
            get => CategoryUtils.GetCategoryOrder(this.Category20Id, CategoryNames.Category20, this);
        }

        /// <summary>
        /// 【Uio専用】接続する情報ｸﾗｽの種類（X／Y／Z）を取得する。
        /// </summary>
        [NotMapped]
        public InfoTypes Type { get; } = InfoTypes.X;
    }
}
