/*
 * Merges the meshes of this object's children into fewer meshes, one per shared material, when the
 * object starts. Start first collects every child MeshFilter that has an enabled renderer and a
 * mesh, and groups a mesh instance under each of its materials. It then hides the source renderers
 * and passes each group to MeshCombineUtility.Combine. If there is a single material, the result
 * goes onto this object's own filter and renderer; otherwise each material gets a new child
 * object.
 */
using System;
using System.Collections;

using UnityEngine;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour
{
	public bool generateTriangleStrips = true;

	void Start ()
	{
        MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
        Matrix4x4 myTransform = transform.worldToLocalMatrix;
        Hashtable materialToMesh = new Hashtable();

        for (int i = 0; i < filters.Length; i++)
        {
            MeshFilter filter = filters[i];
                var instance = new MeshCombineUtility.MeshInstance();
                instance.mesh = filter.sharedMesh;
				Renderer curRenderer = filters [i].renderer;
				// Children without a mesh, or with a missing or disabled renderer, are skipped and
				// left visible as they are.
				if (curRenderer != null && curRenderer.enabled && instance.mesh != null)
				{
					instance.transform = myTransform * filter.transform.localToWorldMatrix;
					
					Material[] materials = curRenderer.sharedMaterials;
					for (int m = 0; m < materials.Length; m++)
					{
						// Clamps the material slot to the mesh's last submesh. For example, three
						// materials on a two-submesh mesh send material 2 to submesh 1.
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
				
					// Hides the source renderer so its geometry is not drawn a second time by the
					// combined mesh.
					curRenderer.enabled = false;
				}
                
            
        }
        
		
		foreach (DictionaryEntry de in materialToMesh)
		{			
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
		
			// Adds the filter and renderer to this object only if they are absent.
			if (materialToMesh.Count == 1)
			{
				if (GetComponent(typeof(MeshFilter)) == null)
					gameObject.AddComponent(typeof(MeshFilter));
				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent("MeshRenderer");
				
				MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
				renderer.material = (Material)de.Key;
				renderer.enabled = true;
			}
			else
			{
				// The identity local transform keeps the combined vertices, which are already in
				// this object's local space, at their original world position.
				GameObject go = new GameObject("Combined mesh");
				go.transform.parent = transform;
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent("MeshRenderer");
				go.renderer.material = (Material)de.Key;
				MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		}
	}
}
