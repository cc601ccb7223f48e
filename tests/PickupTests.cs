using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
    // A trigger placed on the map as the scene holds it.
    static T Trigger<T>(string name, Vector3 at) where T : Component
    {
        T script = new GameObject(name).AddComponent<T>();
        script.transform.position = at;
        SphereCollider collider = script.gameObject.AddComponent<SphereCollider>();
        collider.radius = 0.3f;
        collider.isTrigger = true;
        return script;
    }

    [Fact]
    public void Job5_Pickups_coin_toilet_paper_and_the_item_explain_popup()
    {
        StageScene.Build();
        var popup = new GameObject("PopUp_item_Explain");
        popup.SetActive(false);
        Trigger<Item_Explain>("Item_Explain", new Vector3(0f, -3f, 0f))._popup = popup;
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
        PlayerEntity entity = PlayerEntity.Instance;
        Transform player = StageScene.Player.transform;
        AudioSource sounds = GameObject.Find("[Effect Sound Control]").GetComponent<AudioSource>();
        GameObject coin = StageScene.Coin;

        // The coin pays 10 credits with its sound, floats up and is gone.
        player.position = coin.transform.position;
        Engine.Frame();
        Assert.Equal(1u, entity.EarnCoinCount);
        Assert.Equal(10u, entity.Credits);
        Assert.Equal("coin", sounds.lastPlayed.name);
        Engine.Run(0.3f);
        Assert.True(coin.transform.position.y > 0.1f);
        Engine.Run(0.3f);
        Assert.True(coin == null);
        Assert.Equal(10u, entity.Credits);

        // The toilet paper: held, its sound and flash, and the balloon now hints at the toilet.
        player.position = StageScene.ToiletPaper.transform.position;
        Engine.Frame();
        Assert.True(entity.HaveToiletPaper);
        Assert.Equal("toiletpaper_get", sounds.lastPlayed.name);
        Assert.True(StageScene.Effects._effects[(int)EffectControlTable.EffectTypes.ActiveLightHit].isPlaying);
        Assert.True(StageScene.PlayerMove._seekToilet.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(StageScene.PlayerMove._seekToiletPaper.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(StageScene.ToiletPaper == null);

        // An item's explanation opens and stops the time.
        player.position = new Vector3(0f, -3f, 0f);
        Engine.Frame();
        Assert.True(popup.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    // Each item taken in the normal state: the player's state after the frame, the change of the
    // limit time and stamina beyond the frame's own, and the effect started (-1: none).
    [Theory]
    [InlineData(ItemTypes.Magnetic, "StateIdleA", 0f, 0f, -1)]
    [InlineData(ItemTypes.DrinkCure, "StateCure", 0f, 0f, 1)]
    [InlineData(ItemTypes.DrinkBad, "StateImpactB", 50f, 0f, -1)]
    [InlineData(ItemTypes.DrinkRelax, "StateIdleA", -5f, 0f, 6)]
    [InlineData(ItemTypes.DrinkSports, "StateIdleA", 0f, 3f, 5)]
    [InlineData(ItemTypes.DrinkSuper, "StateGodIdle", 0f, 0f, 1)]
    public void Each_item_acts_on_the_player(ItemTypes type, string state, float limitChange, float staminaChange, int effect)
    {
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp(GamePurchaseDataTask.ItemType.Necktie);
        StartStage();
        PlayerEntity entity = PlayerEntity.Instance;
        entity.CurrentLimitTime = 8f;
        entity.CurrentStamina = 1f;
        ItemModule item = Trigger<ItemModule>("Item", StageScene.Player.transform.position);
        item._itemType = type;
        new GameObject("sprite").AddComponent<PackedSprite>().transform.parent = item.transform;
        Engine.Frame();

        Assert.True(item == null);
        Assert.Equal(state, StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal(type == ItemTypes.Magnetic, entity.HaveMagnetic);
        Assert.Equal(8f + limitChange, entity.CurrentLimitTime, 1);
        Assert.Equal(1f + staminaChange, entity.CurrentStamina, 1);
        for (int i = 0; i < StageScene.Effects._effects.Length; i++)
            Assert.Equal(i == effect, StageScene.Effects._effects[i].isPlaying);
    }
}
