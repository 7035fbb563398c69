// Stand-in for the native G+ button under JGplusCaller: nothing is drawn; it keeps its place, size,
// annotation and whether it shows.
public class AN_PlusButton
{
	public static AN_PlusButton current;

	public AN_PlusBtnSize size;
	public AN_PlusBtnAnnotation annotation;
	public int x, y;
	public bool isShowing;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation, int x, int y)
	{
		this.size = size;
		this.annotation = annotation;
		this.x = x;
		this.y = y;
		current = this;
	}

	public void Show() { isShowing = true; }

	public void Hide() { isShowing = false; }
}
