/*
 * Holds inspector references for an award display (icon, VIP marker, description label and award
 * icons), with empty Start and Update, so nothing here changes them.
 */
using UnityEngine;

public class pve_player_award : MonoBehaviour {
    [SerializeField]
    private GameObject iconObj = null;
    [SerializeField]
    private GameObject iconBackObj = null;
    [SerializeField]
    private GameObject vipObj = null;
    [SerializeField]
    private GameObject vipChildObj = null;
    [SerializeField]
    private UILabel dicLabel = null;
    [SerializeField]
    private GameObject[] iconAwardObjs = null;
    [SerializeField]
    private UILabel iconAwardLabel = null;

    void Start()
    {

    }
    void Update()
    {

    }
}
