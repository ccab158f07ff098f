// Stand-ins for the game's classes: the fields that the mod touches, and the methods that it
// patches, which do none of the game's own work.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class FlowermanAI : MonoBehaviour
{
    public AudioSource creatureAngerVoice;
    public AudioClip crackNeckSFX;
    public AudioSource crackNeckAudio;
    public bool movingTowardsTargetPlayer;

    private void Start()
    {
    }

    public void KillEnemy()
    {
    }
}

public class ScanNodeProperties : MonoBehaviour
{
    public string headerText;
    public string subText;
}

public class Terminal : MonoBehaviour
{
    public List<TerminalNode> enemyFiles = new();
    public TerminalNodesList terminalNodes = new();

    private void Awake()
    {
    }
}

public class TerminalNode
{
    public string creatureName;
    public string displayText;
    public VideoClip displayVideo;
}

public class TerminalNodesList
{
    public TerminalKeyword[] allKeywords;
}

public class TerminalKeyword
{
    public string word;
}

public class RoundManager : MonoBehaviour
{
    public void GenerateNewLevelClientRpc(int randomSeed, int levelID)
    {
    }
}

public class StartOfRound : MonoBehaviour
{
    public void EndOfGame()
    {
    }
}
