/*
 * Shows a number between startValue and targetValue, at the point given by a currentFraction set
 * from outside, each time content is updated.
 */
using System;
using UnityEngine;

namespace Dallato
{
    [ExecuteInEditMode]
    [AddComponentMenu("Dallato/Precision Anim Text Content")]
    public class PrecisionAnimTextContent : PrecisionTextContent
    {
        [SerializeField]
        float targetValue;

        [SerializeField]
        float startValue;

        public float previousFraction;

        [Range(0.0f, 1.0f)]
        public float currentFraction = 0;

        public bool isFinalValueInt;

        public override void UpdateContent(Widget widget)
        {
            base.UpdateContent(widget);

            if (targetValue != startValue)
            {
                previousFraction = currentFraction;

                var valueToShow = startValue + (targetValue - startValue) * Mathf.Clamp(previousFraction, 0, 1);
                // Decimals are dropped only once an int-flagged value has reached the target and
                // is whole. For example, start 0, target 10 and precision 2 show 5.00 at fraction
                // 0.5 and 10 at fraction 1.
                var precisionToShow = isFinalValueInt && valueToShow >= targetValue && valueToShow % 1 == 0 ? 0 : precision;
                SetPrecisionText(valueToShow, precisionToShow);
            }
            else
            {
                // With equal values there is nothing to animate, so both fractions are pinned to
                // 1.
                previousFraction = currentFraction = 1;
                SetPrecisionText(startValue, precision);
            }
        }

        public void Setup(float targetValue, float startValue = 0)
        {
            this.targetValue = targetValue;
            this.startValue = startValue;
            previousFraction = -1;
            Revalidate();
        }
    }
}
