/// <summary>
/// Holds a player's inventory as an array of items, each with an id, a count and a level.
/// </summary>
public class UserPack
{
    public PackItem[] pack;
    public class PackItem
    {
        public string id;
        public int num;
        public int level;

        public PackItem()
        {
        }

        public PackItem(string id,int num,int level)
        {
            this.id = id;
            this.num = num;
            this.level = level;
        }

    }
}
