/*
 * Describes one graphics quality tier from its message: the GPU memory threshold, asset bundle
 * variant, target frame rate and iOS device string.
 */
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System;
using Assets.Code.Enums;


namespace Assets.Code.Model.Content
{
    public class QualityLevelContentModel : IComparable<QualityLevelContentModel>
    {
        public QualityLevelContentModel(QualityLevelMsg msg)
        {
            QualityLevel = msg.level.ToContentModel();
            MinimalGpuRam = msg.minimalGpuRam;
            AssetBundleVariant = msg.assetBundleVariant;
            TargetFrameRate = msg.targetFrameRate;
            IosDevice = msg.iosDevice;
        }

        /// <summary>
        /// Ordering uses QualityLevel alone, so sorting a list of these orders the tiers by that
        /// value; other must not be null.
        /// </summary>
        public int CompareTo(QualityLevelContentModel other)
        {
            return QualityLevel.CompareTo(other.QualityLevel);
        }

        public QualityLevel QualityLevel { get; }

        public string AssetBundleVariant { get; }

        public int TargetFrameRate { get; }

        public string IosDevice { get; }

        public int MinimalGpuRam { get; }
    }
}
