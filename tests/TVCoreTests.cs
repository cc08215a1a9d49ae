/*
 * Sets the shared static TvServerState to control what the TV server reports, then checks
 * CoreTVHandler's card count, card properties, recording state and host address. SetUpTwoCards
 * resets the card list each time. FailingServer restores Running in finally so the other tests see
 * a running server.
 */
using System;
using Ralvemex.TVCore;
using TvControl;
using TvDatabase;
using TvLibrary.Interfaces;
using Xunit;

public class TVCoreTests
{
    static void SetUpTwoCards()
    {
        TvServerState.Running = true;
        TvServerState.Cards.Clear();
        TvServerState.Cards.Add(new Card { Device = "dvbt0", Name = "DVB-T tuner", Type = CardType.DvbT, SignalLevel = 80 });
        TvServerState.Cards.Add(new Card { Device = "dvbs0", Name = "DVB-S tuner", Type = CardType.DvbS, Recording = true, User = new User { Name = "recorder" } });
    }

    [Fact]
    public void CardPropertiesOfTwoCards()
    {
        SetUpTwoCards();
        CoreTVHandler tv = new CoreTVHandler();
        Assert.Equal(2, tv.GetTVServerCardCount());

        CoreTVHandler.TVServerCard[] cards = tv.GetTVServerCardProperties();
        // The properties array is indexed from 1: slot 0 stays empty, the cards fill slots 1 and
        // 2, and slot 3 has no device.
        Assert.Null(cards[0].Name);
        Assert.Equal("DVB-T tuner", cards[1].Name);
        Assert.Equal(80, cards[1].SignalLevel);
        Assert.False(cards[1].InUse);
        Assert.Equal(CardType.DvbS, cards[2].Type);
        // The recording card with a user is in use and the idle one is not; a card without a user
        // reports an empty string.
        Assert.True(cards[2].InUse);
        Assert.False(cards[1].Recording);
        Assert.True(cards[2].Recording);
        Assert.Equal(string.Empty, cards[1].User);
        Assert.Equal("recorder", cards[2].User);
        Assert.Null(cards[3].Device);

        TvServer server = tv.GetTVServerConnection("127.0.0.1");
        // The overload that takes a connection reports the same cards.
        Assert.Equal("dvbs0", tv.GetTVServerCardProperties(server)[2].Device);
        Assert.Equal("recorder", tv.GetTVServerCardProperties(server)[2].User);
        Assert.True(tv.IsRecording(server));
        Assert.Equal("recorder", tv.GetTVServerCardUser(2).Name);

        // 25 cards and more: the first 24 are reported.
        for (int i = 3; i <= 25; i++)
        {
            TvServerState.Cards.Add(new Card { Name = "tuner " + i });
        }
        // The loop adds tuners 3 to 25, for 25 cards in all; slot 24 holds tuner 24, and tuner 25
        // is left out.
        Assert.Equal("tuner 24", tv.GetTVServerCardProperties()[24].Name);
        Assert.Equal("tuner 24", tv.GetTVServerCardProperties(server)[24].Name);
    }

    [Fact]
    public void FailingServer()
    {
        SetUpTwoCards();
        // With the server down, the count is 0 and both property lookups return null.
        TvServerState.Running = false;
        try
        {
            CoreTVHandler tv = new CoreTVHandler();
            Assert.Equal(0, tv.GetTVServerCardCount());
            Assert.Null(tv.GetTVServerCardProperties());
            Assert.Null(tv.GetTVServerSchedulerProperties());
        }
        finally
        {
            TvServerState.Running = true;
        }
    }

    [Fact]
    public void HostAddressSetAndReadBack()
    {
        CoreTVHandler tv = new CoreTVHandler();
        tv.SetTVServerHostAddress("tvserver.local");
        Assert.Equal("tvserver.local", tv.GetTVServerHostAddress());
    }
}
