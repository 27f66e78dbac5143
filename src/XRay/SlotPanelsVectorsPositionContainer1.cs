/*
 * Picks target anchor positions for the four slot panels of the item game from the main camera's
 * aspect ratio at construction time. XRayCanvasController1 builds it in Awake and tweens the
 * panels to these values, so Camera.main must exist when it is constructed.
 */
using UnityEngine;

namespace XRay
{
    public class SlotPanelsVectorsPositionContainer1
    {
        private const float aspectRation4X3 = 1.3f;
        private const float nonaspectRation4X3 = 1.4f;

        public Vector3 forbiddenItemsPosition;
        public Vector3 rightCommonSlotsPosition;
        public Vector3 upperCommonSlotsPosition;
        public Vector3 lowerCommonSlotsPosition;

        public SlotPanelsVectorsPositionContainer1()
        {
            float screenAspectRation = Camera.main.aspect;
            // A 4:3 screen (about 1.333) falls in [1.3, 1.4). A 16:9 screen (about 1.778) does
            // not, so it gets the wider set.
            if (screenAspectRation >= aspectRation4X3 && screenAspectRation < nonaspectRation4X3)
            {
                SetPostionsIfAspectRation4X3();
            }
            else
            {
                SetPostionsIfAspectNot4X3();
            }
        }

        private void SetPostionsIfAspectRation4X3()
        {
            forbiddenItemsPosition = new Vector3(61.15f, -298.7f, 0);
            rightCommonSlotsPosition = new Vector3(-61.15f, -298.7f, 0);
            upperCommonSlotsPosition = new Vector3(0, -59, 0);
            lowerCommonSlotsPosition = new Vector3(0, 70, 0);
        }

        /// <summary>
        /// Only the x of the forbidden and right panels differs between the two sets: ±120 here
        /// against ±61.15 for 4:3.
        /// </summary>
        private void SetPostionsIfAspectNot4X3()
        {
            forbiddenItemsPosition = new Vector3(120, -298.7f, 0);
            rightCommonSlotsPosition = new Vector3(-120f, -298.7f, 0);
            upperCommonSlotsPosition = new Vector3(0, -59, 0);
            lowerCommonSlotsPosition = new Vector3(0, 70, 0);
        }
    }
}
