/*
 * Stage-select tile that loads its stage record once on Start and then refreshes the thumbnail,
 * star icons and best time label every frame; clicking loads the stage's scene.
 */
using UnityEngine;

public class StageItem : MonoBehaviour
{
		public UISlicedSprite _thumbnailSprite;
		
		public UISlicedSprite[] _starsSpirte;
		
		public UILabel _bestTimeLabel;
		
		public GameStageData _stage;
		
		public int _groupNo = 1;
		
		public int _stageNo = 1;

		// Use this for initialization
		void Start ()
		{

				_stage = GameDataInstance<GameStageDataTask,GameStageData>.Instance.GetStage (_groupNo, _stageNo);
		}

		private void SetStars ()
		{
				
				bool[] earnedStars = new bool[3];
				
				earnedStars [0] = _stage.star1;
				earnedStars [1] = _stage.star2;
				earnedStars [2] = _stage.star3;
		
				
				// Each saved star picks the enabled or disabled star sprite.
				for (int i = 0; i < 3; i++) {
						if (earnedStars [i]) {
								_starsSpirte [i].spriteName = "select_start_enabled";
						} else {
								_starsSpirte [i].spriteName = "select_start_disabled";
						}
				}
				
		}

		private void SetThumbnail ()
		{
				if (_stage.cleared) {
						// Stage number 3 gives stage_03_enable; the 00 format pads the number to
						// two digits.
						_thumbnailSprite.spriteName = 
								string.Format ("stage_{0:00}_enable", _stage.stageNo);
				} else {
						_thumbnailSprite.spriteName = 
								string.Format ("stage_{0:00}_disable", _stage.stageNo);
				}
		}

		// Update is called once per frame
		void Update ()
		{
				SetThumbnail ();
				SetStars ();
				_bestTimeLabel.text = GameUtil.MillisecondsToString (_stage.bestTime);
		
		}

		private void OnClick ()
		{
				// Clicks do nothing for a stage whose record is not cleared or has no scene name.
				if (!_stage.cleared) {
						return;
				}
				if (string.IsNullOrEmpty (_stage.sceneName)) {
						return;
				}
				
				
				
				Application.LoadLevel (_stage.sceneName);
		}
}
