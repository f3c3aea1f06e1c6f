/*
 * Lists seven named screen placements an ad can take: top, bottom, the four corners and center.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,                
        Bottom,             
        TopLeft,            
        TopRight,           
        BottomLeft,         
        BottomRight,        
        Center,             
    }
}
