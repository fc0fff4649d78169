/*
 * Holds a static Roll method whose body is empty, so calling it does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RandomPercent {
	public static void Roll () {
		
	}
}
