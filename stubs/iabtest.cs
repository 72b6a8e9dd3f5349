// Stand-in for the in-app billing service that score's iabtest asks for gems: nothing is sold. It
// keeps the purchase asked last and answers every purchase unpaid, so no gems are ever credited.
using UnityEngine;

public class iabtest : MonoBehaviour {
	public string asked;
	public bool paid;

	public virtual void purchaseA() { purchase("A"); }
	public virtual void purchaseB() { purchase("B"); }
	public virtual void purchaseC() { purchase("C"); }
	public virtual void purchaseD() { purchase("D"); }

	void purchase(string item) {
		asked = item;
		paid = false;
	}
}
