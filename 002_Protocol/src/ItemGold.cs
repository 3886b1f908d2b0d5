/*
 * Pooled pickup worth Count gold. When the player's kart touches it, the mesh hides, a gain event
 * is raised with Count and the parent's particles play. The parent is then deactivated and
 * returned to Cache a few seconds later. An untouched pickup deactivates eight seconds after being
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class ItemGold : MonoBehaviour
{
    /// <summary>
    /// 金币数量
    /// </summary>
    public int Count;
    /// <summary>
    /// 对象池
    /// </summary>
    public System.Collections.Generic.Queue<ItemGold> Cache { get; set; }

    private MeshRenderer mesh_renderer;
    private ParticleSystem[] effect;

    void Awake()
    {
        // The default of 1 holds for names without an underscore. A name like Gold_5 yields 5,
        // while a non-numeric suffix makes TryParse set Count to 0.
        Count = 1;
        mesh_renderer = this.GetComponent<MeshRenderer>();
        this.gameObject.layer = LayerMask.NameToLayer("Item");
        string[] str = this.gameObject.name.Split('_');
        if (str.Length > 1)
            int.TryParse(str[str.Length - 1], out Count);
    }

    System.Collections.IEnumerator DeactivateLater(float s)
    {
        yield return new WaitForSeconds(s);
        // Re-enabling the mesh before pooling lets the reused object be picked up again.
        mesh_renderer.enabled = true;
        this.transform.parent.gameObject.SetActive(false);
        if (Cache != null)
        {
            Cache.Enqueue(this);
        }
        // Stops the other pending timer so the object is enqueued only once.
        this.StopAllCoroutines();
    }

    void OnEnable()
    {
        effect = this.transform.parent.GetComponentsInChildren<ParticleSystem>();
        if (effect != null)
        {
            for (int i = 0; i < effect.Length; i++)
            {
                effect[i].gameObject.SetActive(false);
            }
        }
        StartCoroutine(DeactivateLater(8));
    }

    void OnTriggerEnter(Collider other)
    {
        // A hidden mesh means the gold was already collected, so repeat contacts are ignored.
        if (mesh_renderer.enabled)
        {
            int kart = KartManager.Instance.GetKartIndex(other.transform.parent.gameObject);
            if (KartManager.Instance.IsValidKart(kart) && KartManager.PLAYER_KART_IDX == kart)
            {
                mesh_renderer.enabled = false;
                LevelTrace.RaiseObtainGold(this, Count);
                if (effect != null)
                {
                    for (int i = 0; i < effect.Length; i++)
                    {
                        effect[i].gameObject.SetActive(true);
                        effect[i].Emit(1);
                    }
                }
                StartCoroutine(DeactivateLater(5));
            }
        }

    }
}
