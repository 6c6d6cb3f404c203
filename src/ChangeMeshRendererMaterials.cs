using UnityEngine;

/// <summary>
/// This script change the color of all materials to the selected one
/// </summary>
public class ChangeMeshRendererMaterials : MonoBehaviour
{
    /// <summary>
    /// Read only once at Start, so later changes are not applied.
    /// </summary>
    public Color color;
 

    void Start()
    {
        //If this object don't have any MeshRenderer, don't do anything
        if (GetComponent<MeshRenderer>())
        {
            // Reading materials gives this renderer its own material copies, so other objects
            // using the same material keep their colour.
            foreach (Material mat in GetComponent<MeshRenderer>().materials)
            {
                mat.color = color;
            }
        }
        //Same with skinned mesh
        if (GetComponent<SkinnedMeshRenderer>())
        {
            foreach (Material mat in GetComponent<SkinnedMeshRenderer>().materials)
            {

                mat.color = color;
            }
        }
    }


    void Update()
    {


    }
}
