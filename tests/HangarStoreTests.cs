/*
 * Runs the same scenarios against both store controller types. Store seeds the selected-jet and
 * cash preferences, wires three inactive jets, the text fields and the buttons, and steps once so
 * the store shows the saved jet. StoreController alone also gets a description field. The
 * scenarios cover buying with enough cash, the animated switch to the next and previous jet,
 * playing, and a purchase without enough cash. That purchase opens the bundle panel, and escape
 * closes the panel before a further escape leaves for menu2.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HangarStoreTests
{
    /// <summary>
    /// Declared dynamic so that each call binds at run time, by name, to whichever controller type
    /// Store added.
    /// </summary>
    dynamic store;
    GameObject[] jets;
    Text cash, jetName, price;
    GameObject play, buy, bundle, next;

    void Store(System.Type type, int jet, int money)
    {
        Scene.Fresh("store");
        PlayerPrefs.SetInt("helinum", jet);
        PlayerPrefs.SetInt("cash", money);
        Scene.MainCamera();
        store = new GameObject("Store").AddComponent(type);
        store.helis = jets = new[] { Scene.Object("Typhoon", false), Scene.Object("F16", false), Scene.Object("Rafale", false) };
        store.dollartext = cash = Scene.Make<Text>("Cash", Scene.Object("CashPanel").transform);
        Transform info = Scene.Object("InfoPanel").transform;
        store.JetName = jetName = Scene.Make<Text>("Name", info);
        // Only StoreController gets a description text; StoreController1 is expected to work
        // without one.
        if (store is StoreController) store.JetDes = Scene.Make<Text>("Description", info);
        store.jetPrice = price = Scene.Make<Text>("Price");
        store.play = play = Scene.Object("Play");
        store.buy = buy = Scene.Object("Buy");
        store.PurchaseBundle = bundle = Scene.Object("Bundle", false);
        store.NextButton = next = Scene.Object("Next");
        store.PreviousButton = Scene.Object("Previous");
        Host.Step();
    }

    [Theory]
    [InlineData(typeof(StoreController))]
    [InlineData(typeof(StoreController1))]
    public void BuyBrowseAndPlay(System.Type type)
    {
        // Jet 2 is shown as RAFALE at 9000, so buying it from 10000 leaves 1000. The purchase is
        // also expected to set the rafale flag to 1, leave boosts at 4, and swap Buy for Play.
        Store(type, 2, 10000);
        Assert.True(jets[2].activeSelf);
        Assert.Equal("RAFALE", jetName.text);
        Assert.Equal("PRICE : $9000", price.text);
        Assert.True(buy.activeSelf && !play.activeSelf);

        store.Buy();
        Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("rafale"));
        Assert.Equal(4, PlayerPrefs.GetInt("boosts"));
        Assert.Equal("$1000", cash.text);
        Assert.True(play.activeSelf && !buy.activeSelf);

        // Next from index 2 wraps to 0. After 1 s the old jet is expected at z 75, and after 1.8 s
        // it is hidden while the Typhoon is active at a negative z. helinum is already saved as 0
        // by then.
        store.next();
        Host.Run(1f);
        Assert.Equal(75f, jets[2].transform.localPosition.z, 0);
        Host.Run(0.8f);
        Assert.False(jets[2].activeSelf);
        Assert.True(jets[0].activeSelf);
        Assert.InRange(jets[0].transform.localPosition.z, -299f, -1f);
        Assert.Equal(0, PlayerPrefs.GetInt("helinum"));
        Host.Run(0.5f);
        // After another 0.5 s the name is expected with a leading tab, and the price text is
        // empty.
        Assert.Equal("\tTYPHOON", jetName.text);
        Assert.Equal("", price.text);

        // Previous from 0 wraps back to 2. The 2.3 s wait covers the whole switch, and the Rafale
        // now shows Play because it was bought earlier.
        store.previous();
        Host.Run(2.3f);
        Assert.True(jets[2].activeSelf && !jets[0].activeSelf);
        Assert.Equal("RAFALE", jetName.text);
        Assert.True(play.activeSelf && !buy.activeSelf);
        store.Play("Scene3");
        Host.Step();
        Assert.Equal("Scene3", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(typeof(StoreController))]
    [InlineData(typeof(StoreController1))]
    public void ShortCashOpensBundleAndBackClosesItFirst(System.Type type)
    {
        // With 5000 in cash, Buy on jet 1 changes neither cash nor the f16 flag. Instead it shows
        // the bundle panel and hides the navigation, buy, play, name and cash UI.
        Store(type, 1, 5000);
        store.Buy();
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("f16"));
        Assert.True(bundle.activeSelf);
        Assert.False(next.activeSelf || buy.activeSelf || play.activeSelf || jetName.gameObject.activeInHierarchy || cash.gameObject.activeInHierarchy);

        // The first escape only closes the bundle and restores the store UI. Escape loads menu2
        // only later, once no panel is open.
        Host.Press("escape");
        Host.Step();
        Assert.False(bundle.activeSelf);
        Assert.True(next.activeSelf && buy.activeSelf && !play.activeSelf && jetName.gameObject.activeInHierarchy);

        store.previous();
        store.previous();
        Host.Run(2.3f);
        Assert.True(jets[0].activeSelf && !jets[2].activeSelf);
        Host.Press("escape");
        Host.Step();
        Assert.Equal("menu2", Application.loadedLevelName);
    }
}
