/*
 * Holds bindable grid settings with their defaults, each kept in a private field and written
 * through NotifyBase's SetField; two pairs join a bool whose name starts with IsSet to a value
 * (CUDPanelVisibility, IsEnabledAddChildrenOnCheck).
 */
using Prisarix.Core;
using System.Windows;

namespace Prisarix.InfoGrid
{
    public class InfoGridModelConfiguration : NotifyBase
    {
        /// <summary>
        /// Defaults to false, so a new configuration starts outside the group detail view.
        /// </summary>
        private bool _isInsideGroupDetailView = false;
        public bool IsInsideGroupDetailView
        {
            get => this._isInsideGroupDetailView;
            set => this.SetField(ref this._isInsideGroupDetailView, value);
        }

        /// <summary>
        /// Starts true, unlike the other flags here, so the select button is enabled unless a
        /// caller turns it off.
        /// </summary>
        private bool _isEnabledSelectButton = true;
        public bool IsEnabledSelectButton
        {
            get => this._isEnabledSelectButton;
            set => this.SetField(ref this._isEnabledSelectButton, value);
        }

        // CUD(データ操作)パネル  表示/非表示
        private bool _isSetCUDPanelVisibility = false;
        public bool IsSetCUDPanelVisibility
        {
            get => this._isSetCUDPanelVisibility;
            set => this.SetField(ref this._isSetCUDPanelVisibility, value);
        }

        /// <summary>
        /// Starts Visible, while its paired IsSetCUDPanelVisibility flag starts false.
        /// </summary>
        private Visibility _CUDPanelVisibility = Visibility.Visible;
        public Visibility CUDPanelVisibility
        {
            get => this._CUDPanelVisibility;
            set => this.SetField(ref this._CUDPanelVisibility, value);
        }

        private bool _isSetIsEnabledAddChildrenOnCheck = false;
        public bool IsSetIsEnabledAddChildrenOnCheck
        {
            get => this._isSetIsEnabledAddChildrenOnCheck;
            set => this.SetField(ref this._isSetIsEnabledAddChildrenOnCheck, value);
        }

        /// <summary>
        /// Starts false, as does its paired IsSetIsEnabledAddChildrenOnCheck flag.
        /// </summary>
        private bool _isEnabledAddChildrenOnCheck = false;
        public bool IsEnabledAddChildrenOnCheck
        {
            get => this._isEnabledAddChildrenOnCheck;
            set => this.SetField(ref this._isEnabledAddChildrenOnCheck, value);
        }
    }
}
