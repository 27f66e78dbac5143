/*
 * Resizes and places a RectTransform around a banner each time the listener reports the banner's
 * size and anchor, padding it in proportion to the banner height.
 */
using UnityEngine;

public class BannerPanelController : FenveFen.BannerListener
{
    RectTransform panel;

    protected float margin = 0.2f;

    void Awake()
    {
        panel = GetComponent<RectTransform>();
    }

    public float Margin
    {
        get
        {
            return margin;
        }
        set
        {
            margin = value;
            UpdateBannerPanel();
        }
    }

    protected override void BannerUpdated(Vector2 sz, Vector2 anchor)
    {
        if (ManagerGoogle.Instance != null && panel != null)
        {
            // Both sides grow by height times margin. A 320×50 banner with margin 0.2 becomes
            // 330×60, and anchor (0.5, 0) gives position (0, -5).
            float delta_size = sz.y * margin;
            sz.x += delta_size;
            sz.y += delta_size;

            panel.sizeDelta = sz;
            panel.pivot = anchor;
            panel.anchorMax = anchor;
            panel.anchorMin = anchor;
            panel.anchoredPosition = GetPos(delta_size, anchor);
        }
    }

    Vector2 GetPos(float delta_size, Vector2 pivot)
    {
        delta_size *= 0.5f;
        return new Vector2(GetAxisOffset(delta_size, pivot.x), GetAxisOffset(delta_size, pivot.y));
    }

    float GetAxisOffset(float offset, float pivot)
    {
        float ret_val = 0;
        // Only pivots of exactly 0 or 1 shift outward; a centred axis gets no offset.
        if(pivot == 0)
        {
            ret_val -= offset;
        }
        if(pivot == 1)
        {
            ret_val += offset;
        }

        return ret_val;
    }
}
