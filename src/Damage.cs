// A hit sent with "ApplyDamage": how much and who dealt it.
public class Damage
{
    public float damage;
    public object source;

    public Damage(float damage, object source)
    {
        this.damage = damage;
        this.source = source;
    }
}
