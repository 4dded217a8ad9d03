/*
 * Turns timed force points into a continuous force curve that runs forward, then backward, cycle
 * after cycle. The constructor pads the chart to start at time 0, takes the last point's time as
 * the cycle length, caches the first segment and records the force extremes. GetForce folds a time
 * into one cycle, moves the cached segment to the one holding it and interpolates;
 * GetNormalizedForce scales that result by the extremes.
 */
using Assets.Code.Model.Proto;
using Assets.Code.Utils.Logging;
using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Assets.Code.Model.Minigame
{
    class AggressionChartModel
    {
        private const string TAG = "AggressionChartModel";

        private FishAggression[] fishAggression;
        private float cycleTime;
        private FishAggression forceIntervalBegin;
        private FishAggression forceIntervalEnd;
        private float minAggression;
        private float maxAggression;
        private int forceIntervalIndex = 1;

        public AggressionChartModel(List<FishAggression> fishAggression)
        {
            if (fishAggression.Count < 2)
            {
                throw new Exception("Length of fish agression chart must be at least 2");
            }
            if (fishAggression[0].time > 0)
            {
                Log.Warning(null, TAG, "Agression chart doesn't start at time 0.0");
                // The caller's list is changed too: a copy of the first force is placed at time 0,
                // so early times get a flat force.
                fishAggression.Insert(0, new FishAggression() { time = 0, force = fishAggression[0].force });
            }
            this.fishAggression = fishAggression.ToArray();
            this.cycleTime = fishAggression[fishAggression.Count - 1].time;
            SetCurrentForceIntervalBounds();
            SetMinAndMaxAggression();
        }

        private void SetCurrentForceIntervalBounds()
        {
            forceIntervalBegin = fishAggression[forceIntervalIndex - 1];
            forceIntervalEnd = fishAggression[forceIntervalIndex];
        }

        private void SetMinAndMaxAggression()
        {
            // Both extremes start at 0, so minAggression never exceeds 0 and maxAggression never
            // falls below 0.
            for (int i = 0; i < fishAggression.Length; i++)
            {
                minAggression = Mathf.Min(minAggression, fishAggression[i].force);
                maxAggression = Mathf.Max(maxAggression, fishAggression[i].force);
            }
        }

        public float GetForce(float time)
        {
            // Odd cycles run backward: with cycleTime 10 and time 13, ncycle is 1 and xtime 3,
            // mirrored to 7.
            int ncycle = (int)Math.Floor(time / cycleTime);
            float xtime = time % cycleTime;
            if (ncycle % 2 == 1)
            {
                xtime = cycleTime - xtime;
            }
            // The cached segment is reused while xtime lies inside it; otherwise the index walks
            // one point at a time until the segment brackets xtime.
            if (xtime > forceIntervalEnd.time || xtime < forceIntervalBegin.time)
            {
                if (fishAggression[forceIntervalIndex].time < xtime)
                {
                    do
                    {
                        forceIntervalIndex++;
                    }
                    while (fishAggression[forceIntervalIndex].time < xtime);
                }
                else
                {
                    do
                    {
                        forceIntervalIndex--;
                    }
                    while (fishAggression[forceIntervalIndex - 1].time > xtime);
                }
                SetCurrentForceIntervalBounds();
            }
            return Mathf.Lerp(forceIntervalBegin.force, forceIntervalEnd.force, (xtime - forceIntervalBegin.time) / (forceIntervalEnd.time - forceIntervalBegin.time));
        }

        public float GetNormalizedForce(float time)
        {
            float force = GetForce(time);
            // The sign is kept: with minAggression -4, a force of -2 gives -0.5, and with
            // maxAggression 8, a force of 4 gives 0.5.
            if (force >= 0)
            {
                return force / maxAggression;
            }
            return -force / minAggression;
        }
    }
}
