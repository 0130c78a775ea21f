// Stand-in for the ad script: ad services are not rebuilt here, so it shows nothing.
using UnityEngine;

public class ShowAdmob : MonoBehaviour
{
}
