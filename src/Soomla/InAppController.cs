namespace Soomla {
	using UnityEngine;
	
	public class InAppController : MonoBehaviour {
		
		// Handles the Soomla's events
		private static InAppEventHandler handler;

		/// <summary>
		/// The static handler makes store setup run once per app run, even if Start runs again on a
		/// scene reload.
		/// </summary>
		void Start () {
			
			// Just to notify success or not
			if(handler==null)
			{
				handler = new InAppEventHandler();
				print("cbienledebuté2");

			    // Initialize the store controller with the assets for our game.
			    StoreController.Initialize(new PanicTrainAssets());
				print ("cbienledebuté");
			}
		}

		public void AcheterPiece(){
			print("on achete");
		}

		public void AcheterPiece2(){
			Application.LoadLevel("TestInApp");
		}
		
		// Update is called once per frame
		void Update () {
			
		}
	}
}
