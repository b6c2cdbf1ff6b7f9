/// <summary>
/// Holds a Game Center achievement id and the minimum value a report needs; the one-argument
/// constructor sets that minimum to 0.
/// </summary>
public class GCAchievement {
    public string id;
    public float minValue;

    public GCAchievement(string id) {
        this.id = id;
        this.minValue = 0;
    }
    public GCAchievement(string id, float minValue) {
        this.id = id;
        this.minValue = minValue;
    }
}
