/*
 * Loads Player.NextScene asynchronously with activation held back. While it loads, the progress
 * bar is stepped by 0.01 up to 0.9; each step waits 0.001 s, or 0.045 s when the next scene is
 * "Game_temp" and BackTextureManager is building its texture. Starting from 0, that is roughly 90
 * steps.
 */
using UnityEngine;
using System.Collections;
namespace TimeManagerEngine
{
	public class Loader : MonoBehaviour 
	{
		public Renderer progresRender;
		public tk2dUIProgressBar progress;
		
		private IEnumerator Start()
		{
			System.GC.Collect();

			progresRender.enabled = false;
			AsyncOperation async = Application.LoadLevelAsync(Player.I.NextScene);
			async.allowSceneActivation = false;

			float multiplier = 0.1f;
			if (Player.I.NextScene.Equals("Game_temp"))
			{
				BackTextureManager.I.StartCreatingTexture();
				multiplier = 4.5f;
			}

			while (progress.Value < 0.9f)
			{
				yield return new WaitForSeconds(multiplier * 0.01f);
				progresRender.enabled = true;
				progress.Value += 0.01f;
			}

			// With activation held, Unity stops progress at 0.9. At that point the bar is filled,
			// and activation is allowed after a 0.2 s pause.
			while(!async.isDone)
			{
				if(async.progress >= 0.9f)
				{
					progress.Value = 1;
					yield return new WaitForSeconds(0.2f);
					async.allowSceneActivation = true;
				}
				else
				{
					yield return null;
				}
			}
		}
	}
}
