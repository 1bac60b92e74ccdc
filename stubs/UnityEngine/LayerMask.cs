// Stand-in for the Unity engine's LayerMask: a layer bit mask, with the project's fixed layer-name table.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_Names = {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "NGUI", "Zombie", "World Collision", "Gun", "NGUIPopup", "Tutorials", "Player"
        };

        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            return System.Array.IndexOf(s_Names, layerName);
        }
    }
}
