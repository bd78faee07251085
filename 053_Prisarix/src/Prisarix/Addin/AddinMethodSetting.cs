/*
 * Keeps on/off switches and string settings for four named features: SumInfoANumberOnGrp,
 * CountMemoCategory, Junishi and GenderConversion. Each feature has an item-level switch, and all
 * but GenderConversion also have a list-level one. Every property writes through SetField, which
 * stores a value only when it differs and then raises PropertyChanged under the property's name.
 * On a new instance every switch is false and every string is null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Prisarix.Addin
{
    public class AddinMethodSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// Private fields are never serialized, with or without XmlIgnore. The XML element names
        /// come from the public properties, several of which differ from their field names (Grpr,
        /// TextFieldName).
        /// </summary>
        [XmlIgnore]
        private bool _isAvailable_InfoA_SumInfoANumberOnGrpr;
        [XmlIgnore]
        private bool _isAvailable_List_SumInfoANumberOnGrpr;
        [XmlIgnore]
        private string _sumInfoANumberOnGrp_InfoANumberTextFieldName;
        [XmlIgnore]
        private string _sumInfoANumberOnGrp_GroupNumberTextFieldName;
        private bool _isAvailable_CountMemoCategory_Group;
        private bool _isAvailable_CountMemoCategory_GroupList;
        private string _countMemoCategoryOnGrp_Terms;
        private string _countMemoCategoryOnGrp_GroupNumberFieldName;
        [XmlIgnore]
        private bool _isAvailable_Person_Junishi;
        [XmlIgnore]
        private bool _isAvailable_PersonList_Junishi;
        [XmlIgnore]
        private string _junishiTextFieldName;
        [XmlIgnore]
        private bool _isAvailable_Person_GenderConversion;
        [XmlIgnore]
        private string _genderCategoryFieldName;
        [XmlIgnore]
        private string _genderTextFieldName;
        [XmlIgnore]
        private string _genderConversion;

        public bool IsAvailable_InfoA_SumInfoANumberOnGrp
        {
            get
            {
                return _isAvailable_InfoA_SumInfoANumberOnGrpr;
            }
            set
            {
                SetField(ref _isAvailable_InfoA_SumInfoANumberOnGrpr, value);
            }
        }
        /// <summary>
        /// Independent of the InfoA switch above, so the two can be on or off in any combination.
        /// </summary>
        public bool IsAvailable_List_SumInfoANumberOnGrp
        {
            get
            {
                return _isAvailable_List_SumInfoANumberOnGrpr;
            }
            set
            {
                SetField(ref _isAvailable_List_SumInfoANumberOnGrpr, value);
            }
        }
        /// <summary>
        /// String settings start null. Assigning an empty string to a null field counts as a change
        /// and raises PropertyChanged. The comparison is ordinal and case-sensitive, so Number
        /// replacing number notifies too.
        /// </summary>
        public string SumInfoANumberOnGrp_InfoANumberFieldName 
        { 
            get
            {
                return _sumInfoANumberOnGrp_InfoANumberTextFieldName;
            }
            set
            {
                SetField(ref _sumInfoANumberOnGrp_InfoANumberTextFieldName, value);
            }
        } 
        /// <summary>
        /// Separate from CountMemoCategory_GroupNumberFieldName. Each feature keeps its own
        /// setting, even when both hold the same text.
        /// </summary>
        public string SumInfoANumberOnGrp_GroupNumberFieldName 
        { 
            get
            {
                return _sumInfoANumberOnGrp_GroupNumberTextFieldName;
            }
            set
            {
                SetField(ref _sumInfoANumberOnGrp_GroupNumberTextFieldName, value);
            }
        }
        public bool IsAvailable_CountMemoCategory_Group 
        { 
            get
            {
                return _isAvailable_CountMemoCategory_Group;
            }
            set
            {
                SetField(ref _isAvailable_CountMemoCategory_Group, value);
            }
        }
        /// <summary>
        /// This property is backed by _isAvailable_CountMemoCategory_GroupList, and the Group
        /// switch above by _isAvailable_CountMemoCategory_Group. Keep each pair intact so that
        /// each switch writes its own field.
        /// </summary>
        public bool IsAvailable_CountMemoCategory_List 
        {
            get
            {
                return _isAvailable_CountMemoCategory_GroupList;
            }
            set
            {
                SetField(ref _isAvailable_CountMemoCategory_GroupList, value);
            }
        }
        /// <summary>
        /// Held as one string, which this class neither splits nor validates.
        /// </summary>
        public string CountMemoCategory_Terms 
        { 
            get
            {
                return _countMemoCategoryOnGrp_Terms;
            }
            set
            {
                SetField(ref _countMemoCategoryOnGrp_Terms, value);
            }
        }
        public string CountMemoCategory_GroupNumberFieldName 
        { 
            get
            {
                return _countMemoCategoryOnGrp_GroupNumberFieldName;
            }
            set
            {
                SetField(ref _countMemoCategoryOnGrp_GroupNumberFieldName, value);
            }
        } 
        /// <summary>
        /// Both this switch and IsAvailable_PersonList_Junishi are paired with the single
        /// JunishiTextFieldName below.
        /// </summary>
        public bool IsAvailable_Person_Junishi { 
            get
            {
                return _isAvailable_Person_Junishi;
            }
            set
            {
                SetField(ref _isAvailable_Person_Junishi, value);
            }
        }
        public bool IsAvailable_PersonList_Junishi 
        { 
            get
            {
                return _isAvailable_PersonList_Junishi;
            }
            set
            {
                SetField(ref _isAvailable_PersonList_Junishi, value);
            }
        }
        public string JunishiTextFieldName 
        { 
            get
            {
                return _junishiTextFieldName;
            }
            set
            {
                SetField(ref _junishiTextFieldName, value);
            }
        }
        /// <summary>
        /// GenderConversion has only a person-level switch, plus three strings:
        /// GenderCategoryFieldName, GenderTextFieldName and GenderConversion.
        /// </summary>
        public bool IsAvailable_Person_GenderConversion 
        { 
            get
            {
                return _isAvailable_Person_GenderConversion;
            }
            set
            {
                SetField(ref _isAvailable_Person_GenderConversion, value);
            }
        }
        public string GenderCategoryFieldName { 
            get
            {
                return _genderCategoryFieldName;
            }
            set
            {
                SetField(ref _genderCategoryFieldName, value);
            }
        }
        public string GenderTextFieldName 
        { 
            get
            {
                return _genderTextFieldName;
            }
            set
            {
                SetField(ref _genderTextFieldName, value);
            }
        }
        public string GenderConversion 
        { 
            get
            {
                return _genderConversion;
            }
            set
            {
                SetField(ref _genderConversion, value);
            }
        }

        /// <summary>
        /// Null until a handler subscribes, which the null-conditional invoke in OnPropertyChanged
        /// allows for.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Same logic as AddinDefaultSetting.SetField, but as a separate copy, since this class
        /// derives only from object. A change to one copy does not reach the other. Example:
        /// assigning GenderConversion the text it already holds returns false and raises no event.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                //valueと同じフィールドなので、値を変更しない
                return false;
            }

            //valueは違うフィールドなので、変更する
            field = value;
            //変更を知らせる
            OnPropertyChanged(propertyName);
            // The field was written before OnPropertyChanged ran, so handlers that read the
            // property already see the new value.
            return true;
        }

    }
}
