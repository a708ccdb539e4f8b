/*
 * Empty component; RequireComponent makes Unity keep a ParticleSystem on its GameObject.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{

}
