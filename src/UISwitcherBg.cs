/*
 * Draws a one-unit quad whose material blends a background texture with a mask, and passes rate
 * into the shader's _Offset every frame. Setting initForce rebuilds the mesh and the material on
 * the next frame.
 */
using UnityEngine;
public class UISwitcherBg : MonoBehaviour {

    public float rate;
    public Material mat;
    public Texture2D bg;
    public Texture2D mask;
    public bool initForce = false;
    MeshFilter meshFilter;
    void initalRenderer()
    {
        meshFilter = gameObject.GetComponent<MeshFilter>();
        Mesh mesh = new Mesh();
        // These are the corners of a unit quad around the origin. Triangles 1-2-0 and 0-2-3 cover
        // it, and the UVs map each corner to the matching corner of the texture.
        Vector3[] vertices = new Vector3[] { new Vector3(0.5F, 0.5F), new Vector3(0.5F, -0.5F), new Vector3(-0.5F, -0.5F), new Vector3(-0.5F, 0.5F) };
        Vector2[] uv = new Vector2[] { new Vector2(1, 1), new Vector2(1, 0), new Vector2(0, 0), new Vector2(0, 1) };
        int[] triangles = new int[] { 1, 2, 0, 0, 2, 3 };
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        meshFilter.sharedMesh = mesh;
        
        Material material = new Material(Shader.Find("Custom/UISwitcherBg"));
        material.SetTexture("_MainTex", bg);
        material.SetTexture("_MaskTex", mask);
        GetComponent<MeshRenderer>().material = material;

        // mat is the material the renderer actually uses, which is the one _Offset is written to.
        mat = GetComponent<MeshRenderer>().material;
        Debug.Log("init texture");
    }

    void Start()
    {
        initalRenderer();
    }
	// Update is called once per frame
	void Update () {

        if(initForce)
        {
            // The old mesh and material are this object's own, so they go with the rebuild.
            Destroy(meshFilter.sharedMesh);
            Destroy(mat);
            initalRenderer();
            initForce = false;
        }
        if(mat != null)
            mat.SetFloat("_Offset",  rate);
	}
}
