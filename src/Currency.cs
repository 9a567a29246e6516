/// <summary>
/// The player's chips. Each new balance is announced with the old one.
/// </summary>
public class Currency {
	public delegate void PlayerChipsUpdated(int prevBalance, int curBalance);
	public static event PlayerChipsUpdated OnPlayerChipsUpdatedEvent;

	int chips;

	public int totalChips {
		get { return chips; }
		set {
			int prev = chips;
			chips = value;
			if (OnPlayerChipsUpdatedEvent != null) OnPlayerChipsUpdatedEvent(prev, chips);
		}
	}
}
