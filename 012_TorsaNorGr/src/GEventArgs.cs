/*
 * Carries one user request: change the shown field, toggle a custom scale, or set a new value
 * range. RequestType says which kind it is, and only the matching value is meaningful. Each static
 * factory runs the default constructor first, then sets the type and its own values, so other
 * fields keep their defaults. For example, NewRange(2, 5) still has FieldId 0 and CustomScale
 * false. The Is methods only compare RequestType, which lets a handler branch on the kind of
 * request.
 */
namespace TorsaNor.Gr
{
  // All events from user
  public class GEventArgs
  {
    //------------------------------------------------------------------------
    public enum RequestTypes { ChangedField = 0, ChangedCustomScale, NewRange };
    
    //------------------------------------------------------------------------
    public RequestTypes RequestType;
    public int FieldId;
    public bool CustomScale;
    public float RangeValueMin;
    public float RangeValueMax;

    //------------------------------------------------------------------------
    public GEventArgs()     // default constructor
    {
      // A bare new GEventArgs() is a ChangedField request for field 0 with a range of 0 to 1.
      RequestType = RequestTypes.ChangedField;
      FieldId = 0;
      CustomScale = false;
      RangeValueMin = 0.0f;
      RangeValueMax = 1.0f;
    }

    //------------------------------------------------------------------------
    public static GEventArgs ChangedField(int fieldid)
    {
      return new GEventArgs { RequestType = RequestTypes.ChangedField, FieldId = fieldid };
    }
    //------------------------------------------------------------------------
    public static GEventArgs ChangedCustomScale(bool custom)
    {
      return new GEventArgs { RequestType = RequestTypes.ChangedCustomScale, CustomScale = custom };
    }
    //------------------------------------------------------------------------
    public static GEventArgs NewRange(float rangemin, float rangemax)
    {
      return new GEventArgs { RequestType = RequestTypes.NewRange, RangeValueMin = rangemin, RangeValueMax = rangemax };
    }

    //------------------------------------------------------------------------
    public bool IsChangedField()
    {
      return RequestType == RequestTypes.ChangedField;
    }
    //------------------------------------------------------------------------
    public bool IsChangedCustomScale()
    {
      return RequestType == RequestTypes.ChangedCustomScale;
    }
    //------------------------------------------------------------------------
    public bool IsNewRange()
    {
      return RequestType == RequestTypes.NewRange;
    }
  }
}
