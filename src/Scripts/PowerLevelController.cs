/*
 * Shows a drifting power level on a bracken's scan node. Each frame the value steps randomly
 * towards a target, and after every 0.2 seconds the target is re-chosen near 9001 while
 * movingTowardsTargetPlayer is set, or near 5000 otherwise, and the scan text is refreshed.
 */
using UnityEngine;

namespace GokuBracken.Scripts;

public class PowerLevelController : MonoBehaviour
{
    private const int POWER_LEVEL_MIN = 5_000;
    private const int POWER_LEVEL_MAX = 9_001;
    private const int POWER_LEVEL_VARIANCE = 5;
    private const float UPDATE_RATE = 0.2f;
    private const int MAX_RATE_OF_CHANGE = 2_000;

    public FlowermanAI FlowermanAI { get; set; }
    public ScanNodeProperties ScanNode { get; set; }

    private float powerLevel;
    private int targetPowerLevel;
    public int PowerLevel => (int)powerLevel;
    private float updateTimer;

    void Start()
    {
        powerLevel = POWER_LEVEL_MIN;
    }

    void Update()
    {
        if (updateTimer > UPDATE_RATE)
        {
            int variance = Random.Range(-POWER_LEVEL_VARIANCE, POWER_LEVEL_VARIANCE + 1);
            targetPowerLevel = (FlowermanAI.movingTowardsTargetPlayer ? POWER_LEVEL_MAX : POWER_LEVEL_MIN) + variance;

            ScanNode.subText = string.Format("Power Level: {0}", PowerLevel);
            updateTimer = 0;
        }

        // Changes power level over time
        int multiplier = 1;
        if (powerLevel > targetPowerLevel)
            multiplier *= -1;

        // Random.Range with ints excludes its maximum, so the rate is 0 to 1999 per second; at 60
        // frames a step is at most about 33.
        powerLevel += Random.Range(0, MAX_RATE_OF_CHANGE) * multiplier * Time.deltaTime;
        powerLevel = Mathf.Clamp(powerLevel, POWER_LEVEL_MIN - POWER_LEVEL_VARIANCE * 10, POWER_LEVEL_MAX + POWER_LEVEL_VARIANCE * 10);

        updateTimer += Time.deltaTime;
    }
}
