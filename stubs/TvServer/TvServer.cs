// Stand-in of the TV server and its client library (TvControl, TvDatabase, TvLibrary), which is a
// host program that cannot be had here. Its state lies in memory, in TvServerState, which the
// caller sets up: whether the server runs, its cards, streaming clients and schedules. The
// client types answer from it; while the server does not run they fail as an unreachable
// server does. Cards are numbered from 1 in the order they were added.
using System;
using System.Collections.Generic;
using System.Net;
using TvDatabase;
using TvLibrary.Interfaces;
using TvLibrary.Streaming;

namespace TvControl
{
    /// <summary>A tuner card of the stand-in server.</summary>
    public class Card
    {
        public string Device = string.Empty;
        public string Name = string.Empty;
        public CardType Type = CardType.Unknown;
        public bool Enabled = true;
        public bool Locked;
        public bool Scanning;
        public bool GrabbingEpg;
        public bool Recording;
        public bool TimeShifting;
        public bool Scrambled;
        public int SignalQuality;
        public int SignalLevel;
        /// <summary>The user the card is in use by, or null.</summary>
        public IUser User;
    }

    /// <summary>What the stand-in server holds.</summary>
    public static class TvServerState
    {
        public static bool Running = true;
        public static readonly List<Card> Cards = new List<Card>();
        public static readonly List<RtspClient> StreamingClients = new List<RtspClient>();
        public static readonly List<Schedule> Schedules = new List<Schedule>();

        internal static void CheckRunning()
        {
            if (!Running)
            {
                throw new InvalidOperationException("The TV server at " + RemoteControl.HostName + " cannot be reached.");
            }
        }

        internal static Card Card(int cardId)
        {
            CheckRunning();
            if (cardId < 1 || cardId > Cards.Count)
            {
                throw new ArgumentOutOfRangeException("cardId");
            }
            return Cards[cardId - 1];
        }
    }

    public interface IUser
    {
        string Name { get; set; }
        int CardId { get; set; }
    }

    public class User : IUser
    {
        public User()
        {
            Name = Dns.GetHostName();
            CardId = -1;
        }

        public string Name { get; set; }
        public int CardId { get; set; }
    }

    public static class RemoteControl
    {
        private static readonly Controller controller = new Controller();

        public static string HostName { get; set; }

        /// <summary>The server's controller; fails while the server does not run.</summary>
        public static Controller Instance
        {
            get
            {
                TvServerState.CheckRunning();
                return controller;
            }
        }
    }

    /// <summary>The server's remote controller, answering for the cards by their number.</summary>
    public class Controller
    {
        public List<RtspClient> StreamingClients
        {
            get { TvServerState.CheckRunning(); return TvServerState.StreamingClients; }
        }

        public int Cards
        {
            get { TvServerState.CheckRunning(); return TvServerState.Cards.Count; }
        }

        public int CardId(int cardIndex) { TvServerState.Card(cardIndex); return cardIndex; }
        public string CardDevice(int cardId) { return TvServerState.Card(cardId).Device; }
        public string CardName(int cardId) { return TvServerState.Card(cardId).Name; }
        public CardType Type(int cardId) { return TvServerState.Card(cardId).Type; }
        public bool Enabled(int cardId) { return TvServerState.Card(cardId).Enabled; }
        public bool TunerLocked(int cardId) { return TvServerState.Card(cardId).Locked; }
        public bool IsScanning(int cardId) { return TvServerState.Card(cardId).Scanning; }
        public bool IsGrabbingEpg(int cardId) { return TvServerState.Card(cardId).GrabbingEpg; }
        public int SignalQuality(int cardId) { return TvServerState.Card(cardId).SignalQuality; }
        public int SignalLevel(int cardId) { return TvServerState.Card(cardId).SignalLevel; }

        public bool IsCardInUse(int cardId, out IUser user)
        {
            user = TvServerState.Card(cardId).User;
            return user != null;
        }

        /// <summary>The states of the card that user.CardId names.</summary>
        public bool IsRecording(ref IUser user) { return TvServerState.Card(user.CardId).Recording; }
        public bool IsTimeShifting(ref IUser user) { return TvServerState.Card(user.CardId).TimeShifting; }
        public bool IsScrambled(ref IUser user) { return TvServerState.Card(user.CardId).Scrambled; }
    }

    /// <summary>A connection to the server at RemoteControl.HostName.</summary>
    public class TvServer
    {
        public TvServer()
        {
            TvServerState.CheckRunning();
        }

        public int Count
        {
            get { TvServerState.CheckRunning(); return TvServerState.Cards.Count; }
        }

        public VirtualCard CardByIndex(IUser user, int index)
        {
            return new VirtualCard(TvServerState.Card(index), user);
        }

        public bool IsAnyCardRecording()
        {
            TvServerState.CheckRunning();
            return TvServerState.Cards.Exists(card => card.Recording);
        }

        public bool IsAnyCardIdle()
        {
            TvServerState.CheckRunning();
            return TvServerState.Cards.Exists(card => card.User == null && !card.Recording && !card.TimeShifting);
        }
    }

    /// <summary>A card as one user sees it.</summary>
    public class VirtualCard
    {
        private readonly Card card;

        internal VirtualCard(Card card, IUser user)
        {
            this.card = card;
            User = user;
        }

        public IUser User { get; private set; }
        public string Device { get { return card.Device; } }
        public string Name { get { return card.Name; } }
        public CardType Type { get { return card.Type; } }
        public bool Enabled { get { return card.Enabled; } }
        public bool IsScanning { get { return card.Scanning; } }
        public bool IsGrabbingEpg { get { return card.GrabbingEpg; } }
        public bool IsRecording { get { return card.Recording; } }
        public bool IsTimeShifting { get { return card.TimeShifting; } }
        public bool IsScrambled { get { return card.Scrambled; } }
        public int SignalQuality { get { return card.SignalQuality; } }
        public int SignalLevel { get { return card.SignalLevel; } }

        public bool IsLocked(out IUser user)
        {
            user = card.User;
            return card.Locked;
        }
    }
}

namespace TvDatabase
{
    public class Schedule
    {
        public string ProgramName = string.Empty;
        public DateTime StartTime;
        public DateTime EndTime;

        /// <summary>Every schedule of the server's database; fails while the server does not run.</summary>
        public static IList<Schedule> ListAll()
        {
            TvControl.TvServerState.CheckRunning();
            return new List<Schedule>(TvControl.TvServerState.Schedules);
        }
    }
}

namespace TvLibrary.Streaming
{
    /// <summary>A client that streams from the server.</summary>
    public class RtspClient
    {
        public string IpAddress = string.Empty;
        public string StreamName = string.Empty;
        public DateTime DateTimeStarted;
    }
}

namespace TvLibrary.Interfaces
{
    public enum CardType
    {
        Analog,
        DvbS,
        DvbT,
        DvbC,
        Atsc,
        RadioWebStream,
        DvbIP,
        Unknown
    }
}
