/*
 * Starts a SIP-based CTI connection and keeps track of the call in progress. StartCTIClient passes
 * its settings to a new SIPClient, subscribes to that client's call events, and then runs
 * Initialise, which starts the SIP stack and a registration agent. Any setup failure is either
 * logged or shown in a message box, depending on CTIMain.IsOnlyLogging. CloseCTIClient stops the
 * registration and then shuts down the SIP client.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SIPSorcery.SIP.App;
using SIPSorcery.SIP;
using SIPSorcery.SoftPhone;
using Prisarix.CTI;
using System.Windows.Controls;

namespace Prisarix.CTI
{
    internal class CTIClient
    {
        private SIPClient _sipClient;
        private IVoIPClient _activeClient;
        private SIPRegistrationUserAgent _sipRegistrationClient;

        log4net.ILog logger = SIPSorcery.Sys.AppState.logger;
        /// <summary>
        /// These settings are read when StartCTIClient and Initialise run, so they must be assigned
        /// before StartCTIClient is called.
        /// </summary>
        public string m_sipUsername { get; set; }
        public string m_sipPassword { get; set; }
        public string m_sipServer { get; set; }
        public string ExtensionUsername { get; set; }
        public List<NotifyItem> NotifyItemList { get; set; }
        public List<Models.ReceiverTel> ReceiverTelList { get; set; }
        public int PopupTime { get; set; }
        public bool IsPlaySound { get; set; }

        public CTIClient()
        {
            CTIMain.SetLogLevel();
        }

        /// <summary>
        /// Returns false if either the SIPClient construction or Initialise throws, and true once
        /// registration has started.
        /// </summary>
        public bool StartCTIClient()
        {
            logger.Debug("CTI Clientを開始しました。");
            
            //CTI初期化
            try {
                // Wire-up the SIP component.
                _sipClient = new SIPClient() {
                    m_sipUsername = this.m_sipUsername,
                    m_sipPassword = this.m_sipPassword,
                    m_sipServer = this.m_sipServer,
                    ReceiverTelList = this.ReceiverTelList,
                    PopupTime = this.PopupTime,
                    IsPlaySound = this.IsPlaySound,
                    NotifyItemList = this.NotifyItemList
    };
            } catch (Exception e)
            {
                string message = e.Message + "\r\nCTIの接続の初期化ができませんでした。";
                if (CTIMain.IsOnlyLogging)
                {
                    logger.Error(message);
                }
                else
                {
                    MessageBox.Show(message);
                }
                return false;
            }

            // Incoming calls set _activeClient and ended calls clear it, so _activeClient is
            // non-null only while a call is in progress.
            _sipClient.IncomingCall += SIPCallIncoming;
            _sipClient.CallAnswer += SIPCallAnswered;
            _sipClient.CallEnded += ResetToCallStartState;
            _sipClient.StatusMessage += (string message) => SetStatusText(null, message);

            try
            {
                Initialise();
            }
            catch (Exception e)
            {
                string message = e.Message + "\r\nCTIの接続が完了できませんでした。";
                if (CTIMain.IsOnlyLogging)
                {
                    logger.Error(message);
                }
                else
                {
                    MessageBox.Show(message);
                }
                return false;
            }
            return true;
        }

        private void Initialise()
        {
            _sipClient.InitialiseSIP();

            // The registration is for ExtensionUsername at m_sipServer over UDP and authenticates
            // with m_sipUsername and m_sipPassword. Its contact URI uses the IP endpoint of the
            // transport that InitialiseSIP has just prepared, and the expiry comes from
            // CTIMain.Setting.SIPExpiry.
            _sipRegistrationClient = new SIPRegistrationUserAgent(
                _sipClient.SIPClientTransport,
                null,
                null,
                new SIPURI(ExtensionUsername, m_sipServer, null, SIPSchemesEnum.sip, SIPProtocolsEnum.udp),
                m_sipUsername,
                m_sipPassword,
                null,
                m_sipServer,
                new SIPURI(ExtensionUsername, _sipClient.SIPClientTransport.GetDefaultSIPEndPoint().GetIPEndPoint().ToString(), null),
                CTIMain.Setting.SIPExpiry,null,null,
                (SIPMonitorEvent message) =>
                {
                    // Each registration monitor event is logged at debug level only.
                    logger.Debug(message);
                }
                );
            _sipRegistrationClient.Start();
        }

        private void SetStatusText(TextBlock textBlock, string text)
        {
        }

        private void SIPCallIncoming()
        {
            _activeClient = _sipClient;
        }

        private void SIPCallAnswered()
        {

        }

        private void ResetToCallStartState()
        {
            _activeClient = null;
        }

        public void CloseCTIClient()
        {
            // Shutdown and tidy up.

            if (_sipClient != null)
            {
                // The null-conditional is needed because Initialise can fail before the
                // registration agent is assigned, even though _sipClient was created.
                _sipRegistrationClient?.Stop();            
                _sipClient.Shutdown();
            }
        }
    }
}
