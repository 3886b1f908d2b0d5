/*
 * Switches a map preview between a sprite and a texture widget.
 */
using UnityEngine;

public class mapdetail : MonoBehaviour
{
    public UISprite map_sprite;
    public UITexture map_texture;

    public void refreshDetail(int i)
    {
        // 0 shows the sprite and hides the texture; any other value does the reverse, and nothing
        // is destroyed.
        if (i == 0)
        {
            this.map_sprite.enabled = true;
            this.map_texture.enabled = false;
        }
        else
        {
            this.map_texture.enabled = true;
            this.map_sprite.enabled = false;            
        }        
    }

    public void refreshDetail(TrackDefinition trackDefinition)
    {        
        // This overload destroys whichever widget it does not use, so it works only once per
        // object: null keeps the sprite, and otherwise the texture is loaded from Resources at
        // "PVPMap/" plus the track's asset name.
        if (trackDefinition == null)
        {            
            Destroy(this.map_texture.gameObject);
        }
        else
        {
            //refresh skin
            Texture2D map_texture =Resources.Load<Texture2D>("PVPMap/"+ trackDefinition.Asset);            
            this.map_texture.mainTexture = map_texture;
            Destroy(this.map_sprite.gameObject);
        }
    }
  
    void Start()
    {
    }

    void Update()
    {
    }
}
