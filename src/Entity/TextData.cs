/*
 * A text string with its position and optional size. Text and Position serialize as T and P,
 * Height is skipped, and Width keeps its name.
 */
using Newtonsoft.Json;
using DormeLix.Presenter.Geometry;

namespace DormeLix.Presenter.Entity
{
    public class TextData
    {
        [JsonProperty("T")]
        public string Text { get; set; }

        [JsonProperty("P")]
        public Point3D Position { get; set; }

        [JsonIgnore]
        public double? Height { get; set; }

        public double? Width { get; set; }
    }
}
