/*
 * Data-only holder, located through GM.CG, for inspector-set references to Angle, whiteBall,
 * AngleLight, animators and background audio.
 */
using UnityEngine;

public class CommanGame : MonoBehaviour
{
	public GameObject Angle;
	public Animator angleAnim;
	public GameObject whiteBall;
	public Animator whiteBallAnim;
	public GameObject AngleLight;
	public Animator player_anim;
	public AudioSource bgSound;
	public AudioClip bgSoundClip;
	public AudioClip holiluyaClip;
}
