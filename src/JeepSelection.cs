/*
 * A three-jeep picker for a menu: left and right step an index from 1 to 3, show the matching jeep
 * and switch the buy, play and lock buttons on PlayerPrefs flags "j2" and "j3". Jeep 1 needs no
 * flag and always shows Play. Each frame, Update refreshes the balance label from "Pscore", shows
 * the current price and saves the index under "Selectd". BuyJeep spends 5000 or 8000 from "Pscore"
 * and sets the owned flag when the balance covers it. PlayGame loads the level selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class JeepSelection : MonoBehaviour {

	public GameObject jeep1, jeep2, jeep3;
	public GameObject BtnBuy, BtnPlay, BtnLock;
	public GameObject Price,Balance;
	private Text priceText,BalanceText;

	/// <summary>
	/// 1-based index of the shown jeep; left and right keep it within 1 to 3.
	/// </summary>
	private int i=1;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Selectd", 1);
	}
	
	// Update is called once per frame
	void Update () {
		// The label components are looked up every frame. BuyJeep also writes to BalanceText.
		priceText = Price.GetComponent<Text> ();
		BalanceText = Balance.GetComponent<Text> ();

		BalanceText.text = PlayerPrefs.GetInt ("Pscore") + " ";

		// These prices, 0, 5000 and 8000, are the same amounts BuyJeep checks and deducts.
		if (i == 1) {
			priceText.text = "Price:" + 0 + " ";
		} else if (i == 2) {
			priceText.text = "Price:" + 5000 + " ";
		} else if (i == 3) {
			priceText.text = "Price:" + 8000 + " ";
		}



		// The shown index is saved every frame, whether or not that jeep is owned, so "Selectd"
		// holds whichever jeep was showing when PlayGame ran.
		if (i == 1) {
			PlayerPrefs.SetInt ("Selectd", 1);
		} else if (i == 2) {
			PlayerPrefs.SetInt ("Selectd", 2);
		} else if (i == 3) {
			PlayerPrefs.SetInt ("Selectd", 3);
		}




		print (PlayerPrefs.GetInt ("Selectd"));
	}

	/// <summary>
	/// Awake runs while i still has its initial value of 1, so only the first branch applies here:
	/// jeep1 is shown with Play.
	/// </summary>
	void Awake() {
		if (i == 1) {
			jeep1.SetActive (true);
			jeep2.SetActive (false);
			jeep3.SetActive (false);
			BtnBuy.SetActive (false);
			BtnPlay.SetActive (true);
			BtnLock.SetActive (false);
		} else if (i == 2) {
			jeep1.SetActive (false);
			jeep2.SetActive (true);
			jeep3.SetActive (false);
			priceText.text = "Price:" + 5000 + " ";


			if (PlayerPrefs.GetInt ("j2") == 1) {
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);
			} else {
				BtnBuy.SetActive (true);
				BtnPlay.SetActive (false);
				BtnLock.SetActive (true);
			}


		} else if (i == 3) {

			priceText.text = "Price:" + 8000 + " ";


			jeep1.SetActive (false);
			jeep2.SetActive (false);
			jeep3.SetActive (true);


			if (PlayerPrefs.GetInt ("j3") == 1) {
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);
			} else {
				BtnBuy.SetActive (true);
				BtnPlay.SetActive (false);
				BtnLock.SetActive (true);
			}

		}
	}

	/// <summary>
	/// The decrement stops at 1, so pressing left on jeep 1 just applies the same layout again. The
	/// branches below match those in right.
	/// </summary>
	public void left() {
		if (i > 1) {
			i--;
		}
		if (i == 1) {
			jeep1.SetActive (true);
			jeep2.SetActive (false);
			jeep3.SetActive (false);
			BtnBuy.SetActive (false);
			BtnPlay.SetActive (true);
			BtnLock.SetActive (false);
		} else if (i == 2) {
			jeep1.SetActive (false);
			jeep2.SetActive (true);
			jeep3.SetActive (false);

			if (PlayerPrefs.GetInt ("j2") == 1) {
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);
			} else {
				BtnBuy.SetActive (true);
				BtnPlay.SetActive (false);
				BtnLock.SetActive (true);
			}


		} else if (i == 3) {
			jeep1.SetActive (false);
			jeep2.SetActive (false);
			jeep3.SetActive (true);

			if (PlayerPrefs.GetInt ("j3") == 1) {
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);
			} else {
				BtnBuy.SetActive (true);
				BtnPlay.SetActive (false);
				BtnLock.SetActive (true);
			}

		}
	}


	/// <summary>
	/// The increment stops at 3, so pressing right on jeep 3 just applies the same layout again.
	/// </summary>
	public void right() {
		if (i < 3) {
			i++;
		}
		if (i == 1) {
			jeep1.SetActive (true);
			jeep2.SetActive (false);
			jeep3.SetActive (false);
			BtnBuy.SetActive (false);
			BtnPlay.SetActive (true);
			BtnLock.SetActive (false);
		} else if (i == 2) {
			jeep1.SetActive (false);
			jeep2.SetActive (true);
			jeep3.SetActive (false);

			if (PlayerPrefs.GetInt ("j2") == 1) {
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);
			} else {
				BtnBuy.SetActive (true);
				BtnPlay.SetActive (false);
				BtnLock.SetActive (true);
			}


		} else if (i == 3) {
			jeep1.SetActive (false);
			jeep2.SetActive (false);
			jeep3.SetActive (true);

			if (PlayerPrefs.GetInt ("j3") == 1) {
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);
			} else {
				BtnBuy.SetActive (true);
				BtnPlay.SetActive (false);
				BtnLock.SetActive (true);
			}

		}
	}

	public void PlayGame() {
		Application.LoadLevel ("LevelSelections");
	}

	/// <summary>
	/// Example: with Pscore 6000 on jeep 2, 6000 &gt;= 5000, so j2 becomes 1 and Pscore becomes
	/// 1000. With 4000 nothing changes. Index 1 has no branch.
	/// </summary>
	public void BuyJeep () {
		if (i == 2) {
			int currentScore = PlayerPrefs.GetInt("Pscore");

			if(currentScore >= 5000) {
				PlayerPrefs.SetInt("j2", 1);
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);

				PlayerPrefs.SetInt("Pscore", currentScore - 5000);
				BalanceText.text = PlayerPrefs.GetInt ("Pscore") + " ";


			}


		}


		if (i == 3) {
			int currentScore = PlayerPrefs.GetInt("Pscore");

			if (currentScore >= 8000) {
				PlayerPrefs.SetInt("j3", 1);
				BtnBuy.SetActive (false);
				BtnPlay.SetActive (true);
				BtnLock.SetActive (false);

				PlayerPrefs.SetInt("Pscore", currentScore - 8000);
				BalanceText.text = PlayerPrefs.GetInt ("Pscore") + " ";

			}

		}
	}
}
