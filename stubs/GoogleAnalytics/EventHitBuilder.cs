// Stand-in for the Google Analytics plugin's EventHitBuilder: keeps the category, action, label
// and value it is given; each setter returns the builder.
public class EventHitBuilder
{
    public string category, action, label;
    public long value;

    public EventHitBuilder SetEventCategory(string category) { this.category = category; return this; }
    public EventHitBuilder SetEventAction(string action) { this.action = action; return this; }
    public EventHitBuilder SetEventLabel(string label) { this.label = label; return this; }
    public EventHitBuilder SetEventValue(long value) { this.value = value; return this; }
}
