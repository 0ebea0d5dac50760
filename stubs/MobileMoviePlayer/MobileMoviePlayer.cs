// Stand-in for the MobileMoviePlayer video plug-in: playing a movie is only said ("[movie] play <path>").
using UnityEngine;

public class MobileMoviePlayer : MonoBehaviour
{
    public string path;

    public void Play() { Engine.Say("[movie] play " + path); }
}
