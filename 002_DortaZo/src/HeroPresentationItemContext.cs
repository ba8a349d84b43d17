/*
 * Binding data for one story entry. GetData turns each content map pair into a content context,
 * casting the key to the content type and passing the value through, in the map's enumeration
 * order.
 */
using EZData;
using UnityEngine;

public class  HeroPresentationItemContext : Context
{
    private Collection<HeroPresentationContentContext> _privateStringContextList = new Collection<HeroPresentationContentContext>();
    public Collection<HeroPresentationContentContext> StringContextList { get { return _privateStringContextList; } }

    public static HeroPresentationItemContext GetData(TD_HeroMessageData data)
    {
        HeroPresentationItemContext context = new HeroPresentationItemContext();

        var map = data.GetContentMap();
        foreach (var item in map)
        {
            context.StringContextList.Add(HeroPresentationContentContext.GetData(item.Value, (HeroPresentationContentType)item.Key));
        }
        return context;
    }
}
