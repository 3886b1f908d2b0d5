/*
 * Plays the camera transition between the main menu and PVE. Start attaches two handlers to
 * EventSystem events; each enables the Animator and plays its named state, and OnDestroy detaches
 * them.
 */
using UnityEngine;
using Core;

public class main_menu_camera_animation : MonoBehaviour
{

    public Animator animator;

    void OnDestroy()
    {
        EventSystem.playMainMenuToPVEAnimation -= new EventSystem.PlayMainMenuToPVEAnimation(play_mainmenu_to_pve_animation);
        EventSystem.playPVEToMainMenuAnimation -= new EventSystem.PlayPVEToMainMenuAnimation(play_pve_to_mainmenu_animation);
    }

    void play_mainmenu_to_pve_animation()
    {
		animator.enabled = true;
        animator.Play("pvp_pve-ani");
    }

    void play_pve_to_mainmenu_animation()
    {
        animator.enabled = true;
        animator.Play("pve_pvp-ani");
    }

    void Start()
    {
        // Subscribed in Start, so events raised before the first frame are not received.
        EventSystem.playMainMenuToPVEAnimation += new EventSystem.PlayMainMenuToPVEAnimation(play_mainmenu_to_pve_animation);
        EventSystem.playPVEToMainMenuAnimation += new EventSystem.PlayPVEToMainMenuAnimation(play_pve_to_mainmenu_animation);
    }
}
