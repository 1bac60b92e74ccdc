/*
 * Registers four prefab builders by load path. The three grenade types share Grenade, which adds a
 * rigidbody and a 0.1-radius sphere collider to the component's object. The third also gets a mesh
 * renderer and a fire prefab for its particle field. The last is a bare ZombieAttractTarget
 * object.
 */
using UnityEngine;

// The items thrown during a mission, loaded by path by PlayerPropsManager: the three grenades and the decoy.
public static class ItemPrefabsLevel
{
    public static void Register()
    {
        Host.RegisterPrefab("Prefabs/grenades_1", () => Grenade<Grenade>("grenades_1").gameObject);
        Host.RegisterPrefab("Prefabs/grenades_2", () => Grenade<HighGrenade>("grenades_2").gameObject);
        Host.RegisterPrefab("Prefabs/grenades_3", () =>
        {
            BurnGrenade g = Grenade<BurnGrenade>("grenades_3");
            g.gameObject.AddComponent<MeshRenderer>();
            g.particleObject = Host.Prefab(() => Build.Obj("BurnFire"));
            return g.gameObject;
        });
        Host.RegisterPrefab("Prefabs/ZombieAttractTarget", () => Build.Add<ZombieAttractTarget>("ZombieAttractTarget", null).gameObject);
    }

    static T Grenade<T>(string name) where T : Component
    {
        T g = Build.Add<T>(name, null);
        g.gameObject.AddComponent<Rigidbody>();
        g.gameObject.AddComponent<SphereCollider>().radius = 0.1f;
        return g;
    }
}
