using Xunit;

public class SaveTests
{
    // A glove (cell 4, for gold) and five grenades (Items, cell 0) bought in the shop, read back by the next run.
    [Fact]
    public void PurchasesAreSavedAndReadBackByTheNextRun()
    {
        LevelController.GetInstance().transmitObject = null;
        Play.NewGame();
        int grenades = Play.Setting.getPackItemNum("600001");
        Play.Do("send PanelLogic OnShop", "wait 1", "touch 780 230", "click \"UI Root/Camera/CharacterConfirm(Clone)/Confirm\"",
            "click \"UI Root/Camera/Panel/Items\"", "touch 780 470", "click \"UI Root/Camera/ItemConfirm(Clone)/Confirm\"");
        Play.Restart();

        Assert.Equal(new[] { 0, 3000 - 5 * 300 }, new[] { Play.Save.resource.gold, Play.Save.resource.cash });
        Assert.Equal(grenades + 5, Play.Setting.getPackItemNum("600001"));
        Assert.Equal("400002", Play.Save.glove.itemId);
        Assert.Contains("TopBar/Cash: \"1500\"", Play.Do("show"));
    }
}
