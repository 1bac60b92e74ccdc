using Xunit;

public class SaveTests
{
    [Fact]
    public void PurchasesAreSavedAndReadBackByTheNextRun()
    {
        Play.NewGame();
        WeaponConfiguration.ShopItem grenade = Play.Setting.weaponConfiguration.normalGrenade;
        WeaponConfiguration.ShopItem glove = Play.Setting.weaponConfiguration.gloves[0];
        int grenades = Play.Setting.getPackItemNum(grenade.id);
        Play.Setting.addResource(new Resource(100, 50000));
        Resource wallet = Play.Save.resource - grenade.resource * 5 - glove.resource;

        Assert.True(Play.Setting.buyItems(grenade, 5));
        Assert.True(Play.Setting.buyCharacter(glove));
        Play.Setting.tryEquipCharacter(glove);
        Play.Restart();

        Assert.Equal(wallet.gold, Play.Save.resource.gold);
        Assert.Equal(wallet.cash, Play.Save.resource.cash);
        Assert.Equal(grenades + 5, Play.Setting.getPackItemNum(grenade.id));
        Assert.Equal(glove.id, Play.Save.glove.itemId);
        Assert.Contains("TopBar/Cash: \"" + wallet.cash + "\"", Play.Do("show"));
    }

    [Fact]
    public void BuyingWithTooLittleOfEitherMoneyChangesNothing()
    {
        Play.NewGame();
        WeaponConfiguration.ShopItem grenade = Play.Setting.weaponConfiguration.normalGrenade;
        int grenades = Play.Setting.getPackItemNum(grenade.id);
        Play.Save.resource = grenade.resource * 5 - new Resource(0, 1);
        Assert.False(Play.Setting.buyItems(grenade, 5));
        Assert.Equal(grenade.resource.cash * 5 - 1, Play.Save.resource.cash);
        Play.Save.resource = new Resource(1000000, 0);
        Assert.False(Play.Setting.buyCharacter(Play.Setting.weaponConfiguration.gloves[0]));
        Assert.Equal(1000000, Play.Save.resource.gold);
        Assert.Equal(grenades, Play.Setting.getPackItemNum(grenade.id));
        Assert.Null(Play.Setting.GetPackItem(Play.Setting.weaponConfiguration.gloves[0].id));
    }
}
