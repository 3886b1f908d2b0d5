/*
 * While enabled, it listens for playFangyingAnimation and shows the named pve_icon texture. It
 * then alternates between animator states s1 and s2.
 */
using UnityEngine;

public class fangying_animation : MonoBehaviour {
    public Animator animator;
    public MeshRenderer pve_icon;

    int play_count = 0;

    void OnDisable()
    {
        Core.EventSystem.playFangyingAnimation -= new Core.EventSystem.PlayFangyingAnimation(play);
    }

    void OnEnable()
    {
        Core.EventSystem.playFangyingAnimation +=new Core.EventSystem.PlayFangyingAnimation(play);
    }

    void play(string name)
    {
        // sharedMaterial changes the material asset itself, so every renderer using it shows the
        // new texture.
        pve_icon.sharedMaterial.mainTexture = Resources.Load("pve_icon/" + name) as Texture;

        // A play_count of 0 plays s1, 1 plays s2, and 2 plays s1 again.
        animator.Play("s" + ((play_count % 2) + 1));

        play_count++;
    }
}
