/*
 * Shows the three mission conditions of the current check point during a PvE race and marks each
 * one achieved once it holds. Start takes the check point from pve_map_config and the race
 * statistics from pve_data_manager. Update tests the conditions about once a second. The panel
 * slides between its start position and the target while the star colours fade, showing after a
 * background click and hiding on a timer after the game-ready event.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class pve_mission_progress : MonoBehaviour {

    public PVEMissionItem main;
    public PVEMissionItem m1;
    public PVEMissionItem m2;

    public UILabel success;
    public UILabel fail;


    public Transform parent;

    public Transform target;

    public GameObject backGround;

    private check_point p;
    private float update_time = 0f;
    private pve_game_data data;

    private Vector3 pos;
    private bool showing = false;

    private bool is_have_data = true;

    private float speed = 0.5f;
    void Start()
    {
        UIEventListener.Get(backGround).onClick += OnBGClick;

        pos = parent.transform.position;
        showing = false;

        Core.EventSystem.GameReadyCountEvent += OnGameReady;

        this.gameObject.SetActive(false);

        pve_map_data d = pve_map_config.Instance.current_map;
        // The check point is read once here; a null entry turns off all polling in Update.
        p = d.current_points[d.current_check_point];

        data = pve_data_manager.Instance.data;

        if (p == null)
        {
            is_have_data = false;
        }
        else
        {
            main.Set(p.main_conditions);
            m1.Set(p.conditions_1);
            m2.Set(p.conditions_2);
        }
        

        this.gameObject.SetActive(true);
    }

    void Update()
    {
        update_time += Time.deltaTime;

        if (update_time > 1.0f && is_have_data)
        {
            // Subtracting rather than resetting keeps the remainder, so checks stay close to one
            // per second; AchieveTarget is called again on each tick in which a condition still
            // holds.
            update_time -= 1.0f;

            if (p.main_conditions.is_success(data))
            {
                main.AchieveTarget();
            }

            if (p.conditions_1.is_success(data))
            {
                m1.AchieveTarget();
            }

            if (p.conditions_2.is_success(data))
            {
                m2.AchieveTarget();
            }

        }
    }

    void OnBGClick(GameObject go)
    {
        if (!showing)
        {
            // A pending hide and any running hide are stopped first, so ShowDetail does not
            // compete with HideDetail for the position.
            CancelInvoke("Ready");
            StopCoroutine("HideDetail");

            StartCoroutine("ShowDetail");
        }
    }

    IEnumerator HideDetail()
    {
        Color targetColor = Color.grey;
        float t = 0;
        Vector3 targetPos = target.transform.position;
        // Each frame lerps from the current position by a growing t, so the movement eases out; at
        // speed 0.5, t reaches 1 after about two seconds, and the final assignment snaps exactly
        // onto the target.
        while (t < 1.0f)
        {
            parent.transform.position = Vector3.Lerp(parent.transform.position, targetPos, t);

            // While hiding, the stars fade towards grey through SetColor.
            main.SetColor(Color.Lerp(main.star.color, targetColor, t));
            m1.SetColor(Color.Lerp(m1.star.color, targetColor, t));
            m2.SetColor(Color.Lerp(m2.star.color, targetColor, t));

            t += Time.deltaTime * speed;

            yield return null;
        }

        parent.transform.position = targetPos;
    }

    IEnumerator ShowDetail()
    {
        // showing blocks further background clicks until this finishes.
        showing = true;
        Color targetColor = Color.white;
        float t = 0;
        Vector3 targetPos = pos;
        while (t < 1.0f)
        {
            parent.transform.position = Vector3.Lerp(parent.transform.position, targetPos, t);

            main.star.color = Color.Lerp(main.star.color, targetColor, t);
            m1.star.color = Color.Lerp(m1.star.color, targetColor, t);
            m2.star.color = Color.Lerp(m2.star.color, targetColor, t);
            

            t += Time.deltaTime * speed ;

            yield return null;

        }

        parent.transform.position = targetPos;

        showing = false;
        // One second after showing, Ready hides the panel again.
        Invoke("Ready", 1);

    }

    void OnDestroy()
    {
        // Unsubscribes the handler added in Start.
        Core.EventSystem.GameReadyCountEvent -= OnGameReady;
    }

    void OnGameReady(float time)
    {
        // The first hide waits the event's time plus 3.3 seconds, e.g. 3 gives 6.3 s.
        Invoke("Ready", time + 3.3f);
    }

    void Ready()
    {
        StartCoroutine("HideDetail");
    }
}
