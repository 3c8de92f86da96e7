// The upgrade shop.
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class StoreTests : SceneTest
{
    /// <summary>
    /// carNumber is static and Engine.Unload does not reset it, so each test starts from car 1
    /// again after the getData test sets car 2.
    /// </summary>
    public StoreTests() => CarSelection.carNumber = 1;

    [Fact]
    public void One_click_buys_one_level_for_the_shown_price()
    {
        // Coins are saved before the first frame, which then shows them in the coin text.
        PlayerPrefs.SetInt("Coin", 5000);
        Play(0.02f);
        Assert.Equal("5000", scene.coinText.text);
        scene.store.getData();
        Assert.Equal(("1000", 1f), (scene.prices[0].text, scene.levels[0].value));

        Click(scene.shopButtons[0]);
        Assert.Equal(("4000", 4000), (scene.coinText.text, PlayerPrefs.GetInt("Coin")));
        // Level 1 costs 1000, so one click leaves 4000 coins, raises part 1 to level 2, saves it
        // under 1_shope_1_1 and shows the next price, 2000.
        Assert.Equal((2f, 2), (scene.levels[0].value, PlayerPrefs.GetInt("1_shope_1_1")));
        Assert.Equal("2000", scene.prices[0].text);
    }

    [Fact]
    public void Without_enough_coins_nothing_is_bought()
    {
        PlayerPrefs.SetInt("Coin", 500);
        Play(0.02f);
        scene.store.getData();

        // 500 coins do not cover part 3, so the message shows, coins stay 500 and the level key
        // stays unset and reads 0; 2.1 s later the message is hidden.
        Click(scene.shopButtons[2]);
        Assert.True(scene.message.activeSelf);
        Assert.Equal(("500", 500), (scene.coinText.text, PlayerPrefs.GetInt("Coin")));
        Assert.Equal((1f, 0), (scene.levels[2].value, PlayerPrefs.GetInt("1_shope_3_1")));
        Play(2.1f);
        Assert.False(scene.message.activeSelf);
    }

    [Fact]
    public void GetData_shows_the_selected_cars_levels_and_prices()
    {
        Play(0.02f);
        CarSelection.carNumber = 2;
        PlayerPrefs.SetInt("Coin", 7000);
        PlayerPrefs.SetInt("2_shope_3_1", 4);
        // Keys for car 2: getData shows part 3 at level 4 but leaves part 1 at level 1; level 3
        // shows for part 1 only after resetCurrentPlayerShop and a click on an object named
        // shopeItem_2.
        PlayerPrefs.SetInt("2_shope_1_2", 3);

        scene.store.getData();
        Assert.Equal("7000", scene.coinText.text);
        Assert.Equal(new[] { 1f, 1f, 4f }, System.Array.ConvertAll(scene.levels, l => l.value));
        Assert.Equal(new[] { "3000", "3000", "9000" }, System.Array.ConvertAll(scene.prices, p => p.text));

        Click(scene.shopButtons[2]);
        scene.store.resetCurrentPlayerShop();
        Click(new GameObject("shopeItem_2"));
        Assert.Equal(3, scene.levels[0].value);
    }

    /// <summary>
    /// Stands in for a UI click: the store reads the clicked object from selectedObject.
    /// </summary>
    void Click(GameObject button) => scene.store.Mall(new BaseEventData { selectedObject = button });
}
