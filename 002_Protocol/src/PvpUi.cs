/*
 * Switches the PvP screen between a race-type view and a team view in response to server replies.
 * While enabled, it listens for create-team and quick-start responses. Either response hides the
 * race-type object, shows the team object and hands the response data, plus this panel, to the
 * UiTeam component, as captain setup or as member setup. switchToUiRaceType lets callers return to
 * the first view.
 */
using UnityEngine;

    public class PvpUi : MonoBehaviour
    {
        public GameObject ObjUiRaceType;
        public GameObject ObjUiTeam;

        UiTeam uiteam;
        void Awake()
        {
        }

        /// <summary>
        /// Every enable resets to the race-type view and looks up UiTeam again, and the two
        /// handlers below use that reference.
        /// </summary>
        void OnEnable()
        {
            Core.EventSystem.resCreateTeamEvent += switchToUiTeamAsCaption;
            Core.EventSystem.resQuickStartEvent += switchToUiTeamAsMember;
            ObjUiRaceType.SetActive(true);
            ObjUiTeam.SetActive(false);

            uiteam = ObjUiTeam.GetComponent<UiTeam>();
        }

        /// <summary>
        /// Removes exactly the handlers OnEnable added, so a disabled panel ignores team responses.
        /// </summary>
        void OnDisable()
        {
            Core.EventSystem.resCreateTeamEvent -= switchToUiTeamAsCaption;
            Core.EventSystem.resQuickStartEvent -= switchToUiTeamAsMember;
        }


        void Start()
        {

        }

        void Update()
        {

        }

        void OnDestroy()
        {

        }

        public void switchToUiRaceType()
        {
            ObjUiRaceType.SetActive(true);
            ObjUiTeam.SetActive(false);

        }

        void switchToUiTeamAsCaption(Pvp.Res_Create_Team_Data data)
        {
            ObjUiRaceType.SetActive(false);
            ObjUiTeam.SetActive(true);

            uiteam.initCaption(data, this);
        }

        void switchToUiTeamAsMember(Pvp.Res_Quick_Start_Data data)
        {
            ObjUiRaceType.SetActive(false);
            ObjUiTeam.SetActive(true);

            uiteam.initMember(data, this);
        }
    }
