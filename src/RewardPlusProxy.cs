/*
 * A behaviour with one text label and a public AdType, driven by enable and disable hooks and a
 * count-change handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardPlusProxy : MonoBehaviour
{
    [SerializeField] private Text txtPlus;

    public AdType   adType;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Uses a params object[] parameter, matching an event-handler style callback.
    /// </summary>
    private void OnRewadPlusCountChange(params object[] _objs)
    {
    }

    private void Refresh()
    {
    }
}
