/*
 * Copies each rendered camera frame to the output through the assigned material, then removes
 * itself once Start runs.
 */
using UnityEngine;
  
[ExecuteInEditMode]
public class SpeedBlur : MonoBehaviour
{
#pragma warning disable 0649
    public Material mat;
#pragma warning restore 0649
   // Postprocess the image
   void OnRenderImage (RenderTexture src, RenderTexture dest) {
       // The material's shader reads src as its main texture and writes the result into dest.
       Graphics.Blit (src, dest, mat);
   }

    private void Start()
    {
        Destroy(this);
    }
}
