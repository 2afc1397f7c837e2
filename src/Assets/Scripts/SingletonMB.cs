/*
 * Instance searches for the first loaded T on every access; nothing is cached.
 */
using UnityEngine;

public class SingletonMB<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance => FindObjectOfType<T>();
}
