using UnityEngine;

public class StageNoUpdate : MonoBehaviour
{
		public UILabel _stageNoLabel;

		// Use this for initialization
		void Start ()
		{
				// Replaces any inspector reference with this object's own UILabel.
				_stageNoLabel = GetComponent<UILabel> ();
				// Shows "group-stage", for example "2-4".
				_stageNoLabel.text = string.Format ("{0}-{1}", PlayerEntity.Instance.CurrentGroupNo, PlayerEntity.Instance.CurrentStageNo);
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
}
