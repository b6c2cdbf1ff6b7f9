public class GCAchievement {
    public string k;
    public float v;

    public GCAchievement(string k) {
        this.k = k;
        this.v = 0;
    }
    public GCAchievement(string k, float v) {
        this.k = k;
        this.v = v;
    }
}
