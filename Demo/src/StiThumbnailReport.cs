namespace Demo
{
    /// <summary>
    /// One template's preview: its path, thumbnail image (PNG bytes, or null), whether it holds
    /// dashboards, its display name and its place in the welcome screen.
    /// </summary>
    public class StiThumbnailReport
    {
        public string Path { get; set; }

        public byte[] Image { get; set; }

        public bool IsDbs { get; set; }

        public string Name { get; set; }

        public int Index { get; set; }
    }
}
