/*
 * Registers a SIP softphone with a server and keeps it running. Start resets the call state,
 * creates the transport manager, hooks up incoming calls, and can also start a STUN client that
 * stores the public IP it detects. It then blocks until Initialize completes. Initialize brings up
 * the SIP transport, creates SIP_CLIENT_COUNT clients wired to call-event handlers, and starts a
 * registration agent that uses the credential and server properties. Those properties must
 * therefore be set before Start. CloseSoftphone stops the agent, the clients, the shared transport
 * and the STUN client, in that order.
 */
using CsvHelper;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Microsoft.Extensions.Logging;
using Npgsql;
using SIPSorcery.SIP;
using SIPSorcery.SIP.App;
using SIPSorcery.Sys;
using SIPSorceryMedia.Abstractions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Media;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace SIPSorcery.SoftPhone
{
	public class SoftPhone
	{
        private static Microsoft.Extensions.Logging.ILogger logger = LogFactory.CreateLogger<SoftPhone>();

        /// <summary>
        /// Number of SIPClient instances that Initialize creates, and also the upper bound of
        /// GetActiveCall's scan; with 1 there is a single call slot.
        /// </summary>
        private const int SIP_CLIENT_COUNT = 1;
        private const int ZINDEX_TOP = 10;
		private const int REGISTRATION_EXPIRY = 180;

        //--------------------Ganges独自--------------------//
        public string m_sipUsername { get; set; }
        public string m_sipPassword { get; set; }
        /// <summary>
        /// Used both as the host of the account URI and as the registrar host passed to the
        /// registration agent.
        /// </summary>
        public string m_sipServer { get; set; }
        //　2024/08/09 修正 ソフトフォンログイン認証強化　SIP-UIDとExtensionUsernameは別変数になっていますが、どちらも値はSIP-UIDで使っている番号が入っています。
        public string ExtensionUsername { get; set; }      
        public List<NotifyItem> NotifyItemList { get;set; }
        public List<ReceiverTel> ReceiverTelList { get; set; }
        public int PopupTime { get; set; }
        public bool IsPlaySound { get; set; }
        private bool m_useAudioScope = false;
        //--------------------Ganges独自--------------------//

        private SIPTransportManager _sipTransportManager;
		/// <summary>
		/// Start creates this list empty, Initialize fills it, and CloseSoftphone and GetActiveCall
		/// walk it.
		/// </summary>
		private List<SIPClient> _sipClients;
		//General use Ganges独自
		//普段の画面の方
        public string m_signallingStatus { get; set; }
        

        /// <summary>
        /// Created only when a STUN hostname is configured, so CloseSoftphone stops it through a
        /// null-conditional call.
        /// </summary>
        private SoftphoneSTUNClient _stunClient;
        private SIPRegistrationUserAgent _sipRegistrationClient;

        private WriteableBitmap _client0WriteableBitmap;
        private WriteableBitmap _client1WriteableBitmap;

        public SoftPhone()
        {
        }

        public bool Start()
        {
            try
            {
                ResetToCallStartState(null);
                _sipTransportManager = new SIPTransportManager();
                // Incoming-call handling is attached before Initialize sets up the transport.
                _sipTransportManager.IncomingCall += SIPCallIncoming;
                _sipClients = new List<SIPClient>();

                if (!SIPSoftPhoneState.STUNServerHostname.IsNullOrBlank())
                {
                    _stunClient = new SoftphoneSTUNClient(SIPSoftPhoneState.STUNServerHostname);
                    // The detected address is written to shared static state, not kept in this
                    // instance.
                    _stunClient.PublicIPAddressDetected += (ip) => { SIPSoftPhoneState.PublicIPAddress = ip; };
                    _stunClient.Run();
                }

                // Running Initialize on the thread pool and blocking on GetResult makes Start
                // synchronous without capturing the caller's synchronization context. An exception
                // from Initialize is rethrown here, so it reaches the catch below.
                Task.Run(() => Initialize()).GetAwaiter().GetResult();

                return true;
            }catch(Exception)
            {
                // Any failure during setup, including registration start, is swallowed and
                // reported only through this false result.
                return false;
            }
        }

        private async void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
        }

        private async Task Initialize()
		{
			// The transport must be ready first, because every client built below takes its
			// SIPTransport.
			await _sipTransportManager.InitialiseSIP();

			// Create the UI clients.
			for (int index = 0; index < SIP_CLIENT_COUNT; index++)
			{
				SIPClient sipClient = new SIPClient(_sipTransportManager.SIPTransport);
				sipClient.CallAnswer += SIPCallAnswered;
				sipClient.CallEnded += ResetToCallStartState;
				// m_signallingStatus is read when each message arrives, not when the handler is
				// attached.
				sipClient.StatusMessage += (client, message) => SetStatusText(m_signallingStatus, message);
				sipClient.RemotePutOnHold += RemotePutOnHold;
				sipClient.RemoteTookOffHold += RemoteTookOffHold;

				_sipClients.Add(sipClient);
			}

			string sipChannels = null;
			foreach (var channel in _sipTransportManager.SIPTransport.GetSIPChannels())
			{
				// The endpoint is copied so that clearing ChannelID changes only the copy used for
				// display, not the channel's own endpoint.
				SIPEndPoint sep = channel.ListeningSIPEndPoint.CopyOf();
				sep.ChannelID = null;
				// The first endpoint is added alone and each later one gets a ", " prefix, so two
				// channels give "first, second".
				sipChannels += (sipChannels == null) ? sep.ToString() : $", {sep}";
			}

			// Start soft phone SIP registration agent.

			SIPURI sipServerUri = new SIPURI(ExtensionUsername, m_sipServer, null);
			// The contact carries the extension as its user, with IPAddress.Any and port 0 instead
			// of a concrete address.
			SIPURI contactURI = new SIPURI(SIPSchemesEnum.sip, IPAddress.Any, 0) { User = ExtensionUsername };
			// The 3600 passed after the contact URI is the registration lifetime requested in
			// seconds, and the outbound proxy argument is null.
			_sipRegistrationClient = new SIPRegistrationUserAgent(
				_sipTransportManager.SIPTransport,
                                null,
				sipServerUri,
				m_sipUsername,
				m_sipPassword,
				null,
				m_sipServer,
                                contactURI,
                                3600,
				null,
				60,
				300,
				3,
				true);

			// Initialize returns once the agent has started and does not wait for the registration
			// outcome.
			_sipRegistrationClient.Start();
		}

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CloseSoftphone();
        }
        /// <summary>
        /// Stops the registration first, then the clients, then the transport they share.
        /// </summary>
        public void CloseSoftphone()
        {
            _sipRegistrationClient?.Stop();

            foreach (var sipClient in _sipClients)
            {
                sipClient.Shutdown();
            }

            _sipTransportManager.Shutdown();

            _stunClient?.Stop();
        }


		private void ResetToCallStartState(SIPClient sipClient)
		{
		}

        // 着信処理
        private bool SIPCallIncoming(SIPRequest sipRequest)
		{
			// Reports the caller's From description, then returns true for every incoming request.
			SetStatusText(m_signallingStatus, "Incoming call from " + sipRequest.Header.From.FriendlyDescription() + ".");

			return true;
		}

        private async void SIPCallAnswered(SIPClient client)
        {
        }


        #region UI Event Handlers.

        private async void CallButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private void ByeButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private async void AnswerButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private async Task AnswerCallAsync(SIPClient client)
		{
			// A successful answer goes to the answered handler, and a failed one resets the call
			// state for that client.
			if (await client.Answer() == true)
			{
				SIPCallAnswered(client);
			}
			else
			{
				ResetToCallStartState(client);
			}

		}

		private void RejectButton_Click(object sender, RoutedEventArgs e)
		{
		}
		private void RedirectButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private async void BlindTransferButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private async void AttendedTransferButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private void RemotePutOnHold(SIPClient sipClient)
		{
		}

		private void RemoteTookOffHold(SIPClient sipClient)
		{
		}

		private async void HoldButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private void OffHoldButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private void SetStatusText(string status, string text)
		{
		}

		private void VideoSampleReady(
			byte[] sample,
			uint width,
			uint height,
			int stride,
			VideoPixelFormatsEnum pixelFormat,
			WriteableBitmap wBmp,
			System.Windows.Controls.Image dst)
		{
		}

		private async void KeyPadButton_Click(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Returns the first client with an active call that is not on hold. It returns null when
		/// the list is missing or empty or when no client qualifies.
		/// </summary>
		private SIPClient GetActiveCall()
		{
			if (_sipClients == null || _sipClients.Count == 0)
			{
				return null;
			}
			else
			{
				for (int index = 0; index < _sipClients.Count; index++)
				{
					if (_sipClients[index].IsCallActive && !_sipClients[index].IsOnHold)
					{
						return _sipClients[index];
					}
				}

				return null;
			}
		}

		private void OnClickVideo(object sender, MouseButtonEventArgs e)
		{
		}

		private void ToggleKeyPad(object sender, RoutedEventArgs e)
		{
		}

		#endregion
	}
}
