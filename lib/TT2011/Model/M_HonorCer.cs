namespace TT2011.Model
{
    /// <summary>A company's certificate; cCerPictures is the picture's path.</summary>
    public class M_HonorCer
    {
        public string cCerPictures { get; set; }
    }
}
