/*
 * Wraps access to a TV server behind one handler class. It reads streaming clients, schedules,
 * card counts and per-card status, and reports whether the server is installed and whether its
 * Windows service is running. Two paths sit side by side: parameterless overloads query the shared
 * RemoteControl.Instance, while overloads that take a TvServer reach cards through CardByIndex.
 * The host address lives in the static RemoteControl.HostName, so GetTVServerConnection sets it
 * before building a TvServer, and later remote calls go to whichever host was set last. Card
 * arrays are indexed from one, matching the card indices passed to the remote calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;

using TvControl;
using TvDatabase;
using TvLibrary.Streaming;
using System.Collections;

namespace Ralvemex.TVCore
{
    public class CoreTVHandler
    {
        #region TVServer structures
        /// <summary>
        /// Snapshot of one card as the card property methods return it; entries the loops do not
        /// reach keep default values (null strings, false, zero).
        /// </summary>
        public struct TVServerCard
        {
            public string Device;
            public string Name;
            public TvLibrary.Interfaces.CardType Type;
            public bool InUse;
            public string User;
            public bool Enabled;
            public bool Locked;
            public bool Scanning;
            public bool Grabbing;
            public bool Recording;
            public bool TimeShifting;
            public bool SignalScrambled;
            public int SignalQuality;
            public int SignalLevel;
        }
        #endregion

        #region Constructors

        public CoreTVHandler()
        {
        }

        #endregion

        #region TVserver methods

        /// <summary>
        /// Counts the same StreamingClients list that GetTVServerClientProperties returns; errors
        /// from the remote call reach the caller.
        /// </summary>
        public int GetTVServerClientCount()
        {
            return RemoteControl.Instance.StreamingClients.Count;
        }

        #endregion

        #region TVserver GET/SET methods

        /// <summary>
        /// Get the list of TV Server TV users.
        /// </summary>
        /// <returns></returns>
        public List<RtspClient> GetTVServerClientProperties()
        {
            return RemoteControl.Instance.StreamingClients;
        }

        ~CoreTVHandler()
        {
        }

        /// <summary>
        /// Get the TV Server scheduler schedules.
        /// </summary>
        /// <returns></returns>
        public IList<Schedule> GetTVServerSchedulerProperties()
        {
            // Any failure while listing schedules comes back as null rather than an exception, so
            // callers must check for null.
            try
            {
                return Schedule.ListAll();
            }
            catch
            {
                return null;
            }
        }

        public bool IsTVServerInstalled()
        {
            return MediaPortal.Util.Utils.UsingTvServer;
        }

        /// <summary>
        /// Checks the local Windows service named TvService, and the using block releases the
        /// controller handle; reading Status for a service that does not exist throws
        /// InvalidOperationException to the caller.
        /// </summary>
        public bool IsTVServerServiceRunning()
        {
            using (ServiceController service = new ServiceController("TvService"))
            {
                return service.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// HostName is static, so setting it here redirects every later RemoteControl call from any
        /// handler instance.
        /// </summary>
        public void SetTVServerHostAddress(string address)
        {
            RemoteControl.HostName = address;
        }

        public string GetTVServerHostAddress()
        {
            return RemoteControl.HostName;
        }

        /// <summary>
        /// Points RemoteControl at the loopback address before creating the TvServer, so this
        /// overload always targets the local machine.
        /// </summary>
        public TvServer GetTVServerConnection()
        {
            SetTVServerHostAddress("127.0.0.1");
            return new TvServer();
        }

        public TvServer GetTVServerConnection(String address)
        {
            SetTVServerHostAddress(address);
            return new TvServer();
        }

        /// <summary>
        /// Any exception from the remote call is swallowed and reported as zero cards, which the
        /// parameterless card methods then treat as nothing to report.
        /// </summary>
        public int GetTVServerCardCount()
        {
            try
            {
                return RemoteControl.Instance.Cards;
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// A null TvServer counts as zero cards.
        /// </summary>
        public int GetTVServerCardCount(TvServer tvServer)
        {
            if (tvServer != null)
            {
                return tvServer.Count;
            }
            return 0;
        }

        /// <summary>
        /// The user stays null when the count is zero; otherwise it is whatever IsCardInUse places
        /// in its out parameter.
        /// </summary>
        public IUser GetTVServerCardUser(int card)
        {
            IUser user = null;
            if (GetTVServerCardCount() > 0)
            {
                RemoteControl.Instance.IsCardInUse(card, out user);
            }
            return user;
        }

        /// <summary>
        /// Builds a user carrying the card's id so CardByIndex can resolve card index card, then
        /// takes the locking user from IsLocked; the result is null when the server reports no
        /// cards.
        /// </summary>
        public IUser GetTVServerCardUser(TvServer tvServer, int card)
        {
            VirtualCard vcard = null;
            IUser user = new User();
            IUser ouser = null;

            if (GetTVServerCardCount(tvServer) > 0)
            {
                user.CardId = RemoteControl.Instance.CardId(card);
                vcard = tvServer.CardByIndex(user, card);
                vcard.IsLocked(out ouser);
            }
            return ouser;
        }

        /// <summary>
        /// Each field is read with its own remote call per index, and the loop test re-reads the
        /// card count on every pass. Returns null when no card is reported, including when the
        /// count call failed. Example: with 3 cards, entries 1 to 3 carry data and the rest stay
        /// default.
        /// </summary>
        public TVServerCard[] GetTVServerCardProperties()
        {
            if (GetTVServerCardCount() > 0)
            {
                // Only indices 1 through 24 are filled, so index 0 stays default and at most 24
                // cards are reported; a card count of 25 or more is cut to 24.
                TVServerCard[] info = new TVServerCard[25];
                IUser user = new User();
                IUser ouser = null;

                for (int i = 1; i <= GetTVServerCardCount() && i < 25; i++)
                {
                    // Sets the card id on the shared user so the ref-based calls below address
                    // card i.
                    user.CardId = RemoteControl.Instance.CardId(i);

                    info[i].Device = RemoteControl.Instance.CardDevice(i);
                    info[i].Name = RemoteControl.Instance.CardName(i);
                    info[i].Type = RemoteControl.Instance.Type(i);
                    info[i].Enabled = RemoteControl.Instance.Enabled(i);
                    info[i].InUse = RemoteControl.Instance.IsCardInUse(i, out ouser);
                    info[i].Locked = RemoteControl.Instance.TunerLocked(i);
                    info[i].Scanning = RemoteControl.Instance.IsScanning(i);
                    info[i].Grabbing = RemoteControl.Instance.IsGrabbingEpg(i);
                    // Recording, timeshifting and scrambled state are asked for the card that
                    // user.CardId names.
                    info[i].Recording = RemoteControl.Instance.IsRecording(ref user);
                    info[i].TimeShifting = RemoteControl.Instance.IsTimeShifting(ref user);
                    info[i].SignalScrambled = RemoteControl.Instance.IsScrambled(ref user);
                    info[i].SignalQuality = RemoteControl.Instance.SignalQuality(i);
                    info[i].SignalLevel = RemoteControl.Instance.SignalLevel(i);
                    // The user the card is in use by, from IsCardInUse; empty when it is free.
                    info[i].User = ouser != null ? ouser.Name : string.Empty;
                }
                return info;
            }
            return null;
        }

        /// <summary>
        /// Same layout as the parameterless overload, but each card is read through the VirtualCard
        /// that CardByIndex returns. InUse is always false here, and Locked comes from IsLocked,
        /// whose out user fills User.
        /// </summary>
        public TVServerCard[] GetTVServerCardProperties(TvServer tvServer)
        {
            if (GetTVServerCardCount(tvServer) > 0)
            {
                VirtualCard vcard = null;
                TVServerCard[] info = new TVServerCard[25];
                IUser user = new User();
                IUser ouser = null;

                for (int i = 1; i <= GetTVServerCardCount(tvServer) && i < 25; i++)
                {
                    // The card id still comes from RemoteControl.Instance, so its host and the
                    // TvServer's should be the same for the index to match.
                    user.CardId = RemoteControl.Instance.CardId(i);
                    vcard = tvServer.CardByIndex(user, i);
                    info[i].Device = vcard.Device;
                    info[i].Name = vcard.Name;
                    info[i].Type = vcard.Type;
                    info[i].Enabled = vcard.Enabled;
                    info[i].InUse = false;
                    info[i].Locked = vcard.IsLocked(out ouser);
                    info[i].Scanning = vcard.IsScanning;
                    info[i].Grabbing = vcard.IsGrabbingEpg;
                    info[i].Recording = vcard.IsRecording;
                    info[i].TimeShifting = vcard.IsTimeShifting;
                    info[i].SignalScrambled = vcard.IsScrambled;
                    info[i].SignalQuality = vcard.SignalQuality;
                    info[i].SignalLevel = vcard.SignalLevel;
                    // The card's user, as IsLocked reports it; empty when there is none.
                    info[i].User = ouser != null ? ouser.Name : string.Empty;
                }
                return info;
            }
            return null;
        }

        /// <summary>
        /// tvServer must not be null; this method and IsCardIdle pass it straight through without a
        /// check.
        /// </summary>
        public bool IsRecording(TvServer tvServer)
        {
            return tvServer.IsAnyCardRecording();
        }

        public bool IsCardIdle(TvServer tvServer)
        {
            return tvServer.IsAnyCardIdle();
        }
        #endregion

    }
}
