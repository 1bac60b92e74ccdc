// A pair of the two currencies, gold and cash: the player's wallet and every price.
public class Resource
{
    public int gold;
    public int cash;

    public Resource()
    {
    }

    public Resource(int gold, int cash)
    {
        this.gold = gold;
        this.cash = cash;
    }

    // True when either currency is short of the price.
    public static bool IsLess(Resource have, Resource price)
    {
        return have.gold < price.gold || have.cash < price.cash;
    }

    public static Resource operator +(Resource a, Resource b)
    {
        return new Resource(a.gold + b.gold, a.cash + b.cash);
    }

    public static Resource operator -(Resource a, Resource b)
    {
        return new Resource(a.gold - b.gold, a.cash - b.cash);
    }

    public static Resource operator *(Resource a, int n)
    {
        return new Resource(a.gold * n, a.cash * n);
    }

    public static Resource operator *(Resource a, double rate)
    {
        return new Resource((int)(a.gold * rate), (int)(a.cash * rate));
    }
}
