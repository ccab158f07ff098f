// Stand-in for the Unity engine's video clip, a blank asset here.
namespace UnityEngine.Video;

public class VideoClip : Object
{
}
