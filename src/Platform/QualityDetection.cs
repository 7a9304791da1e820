/*
 * Scene singleton that, when the inspector flag is on, picks a rendering quality level
 * automatically once during its Awake.
 */
using elbeRo.Rendering;
using UnityEngine;

namespace PetHotel.Platform
{
    [AddComponentMenu("PetHotel/Platform/Platform: Quality Detection")]
    public sealed class QualityDetection : MonoBehaviourSingleton<QualityDetection>
    {
        [SerializeField]
        bool autoDetectQuality = true;

        protected override void OnAwake()
        {
            base.OnAwake();
            if (autoDetectQuality) RuntimeQualitySettings.AutoChooseQualityLevel();
        }
    }
}
