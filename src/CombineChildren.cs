/*
 * Merges the meshes under this object into one mesh per material so that each material ends up
 * with a single renderer. Each MeshFilter found whose renderer is enabled and whose mesh is set is
 * filed under each of its materials in a Hashtable, and its renderer is then switched off. Each
 * material's list is then combined through MeshCombineUtility.Combine. With one material the
 * result goes onto this object's own MeshFilter and renderer; with several, one child named
 * "Combined mesh" is made per material.
 */
using UnityEngine;
using System.Collections;

//将子模型按材质合并，便于给合并后的模型赋予材质
[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	public bool generateTriangleStrips = true;
	void Start () {
		//获取子自身及子物体中所有的MeshFilte组件
		Component[] filters = GetComponentsInChildren(typeof(MeshFilter));
		//以本物体自身的Transfrom组件为基准，获取本物体的世界矩阵的本地矩阵
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		// Keys are Material objects and values are ArrayLists of MeshInstance, so two renderers
		// that share a material land in the same list.
		Hashtable materialToMesh = new Hashtable();
		for (int i=0;i<filters.Length;i++)
		{
			MeshFilter filter = (MeshFilter)filters[i];
			Renderer curRenderer = filters[i].GetComponent<Renderer>();
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
			instance.mesh = filter.sharedMesh;
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) 
			{
				//获取Mesh的变换矩阵
				instance.transform = myTransform * filter.transform.localToWorldMatrix;
				Material[] materials = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++)
				{
					// A renderer with more materials than submeshes maps the extra materials onto
					// the last submesh, e.g. 3 materials on a 2-submesh mesh give indices 0, 1, 1.
					instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);
		
					ArrayList objects = (ArrayList)materialToMesh[materials[m]];
					if (objects != null)
					{
						objects.Add(instance);
					}
					else
					{
						objects = new ArrayList ();
						objects.Add(instance);
						materialToMesh.Add(materials[m], objects);
					}	
				}
				// The source renderer is hidden so the geometry is not drawn twice once the
				// combined mesh is shown.
				curRenderer.enabled = false;
			}
		}
		/* 
		由于合并后的mesh赋予的材质是唯一的，所以相同的材质必须为一个子模型，
		为此我们用到了Unity中的Hashtable存储了不同材质的Mesh数组 
		，如果场景中所用到的材质很多的话，这样就会产生更多的subMeshes,
		这样同样会造成额外的GC，请注意游戏性能的开销。
		*/
		foreach (DictionaryEntry de in materialToMesh) 
		{
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
			// This counts distinct materials, not the instances in the current list, so the branch
			// taken is the same for every entry.
			if (materialToMesh.Count == 1) 
			{
				if (GetComponent(typeof(MeshFilter)) == null)
					gameObject.AddComponent(typeof(MeshFilter));
				if (GetComponent("MeshRenderer") == null)
					gameObject.AddComponent("MeshRenderer");
				
				MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
				//本物体mesh赋值
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
				renderer.material = (Material)de.Key;
				renderer.enabled = true;
			}
			else 
			{
				//创建一个子游戏物体"Combined mesh"，存放该材质合并后的网格。
				GameObject go = new GameObject("Combined mesh");
				// The identity local transform matters because each instance matrix was built with
				// worldToLocalMatrix, so the combined vertices are already in this object's local
				// space.
				go.transform.parent = transform;
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				//为该子游戏物体添加MeshFilter和MeshRenderer组件。
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent("MeshRenderer");
				go.renderer.material = (Material)de.Key;	
				MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		}
	}
}
