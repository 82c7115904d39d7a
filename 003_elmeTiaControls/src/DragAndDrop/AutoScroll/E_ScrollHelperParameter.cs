namespace elmeTia.Controls.DragAndDrop.AutoScroll
{
    /// <summary>
    /// Szerokość pasa przy krawędzi widoku (w pikselach), w którym przeciąganie przewija widok.
    /// </summary>
    public enum E_ScrollHelperParameter
    {
        Narrow = 10,
        Normal = 20,
        Wide = 40
    }
}
