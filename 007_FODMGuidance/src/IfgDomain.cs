/*
 * Declares the COM dispatch interface of a guidance domain: its patterns and boundaries, plus
 * export to an XML string and import from one.
 */
using System;
using System.Runtime.InteropServices;
using FODM.Guidance.Patterns;
using FODM.Guidance.Boundaries;

namespace FODM.Guidance
{
    [Guid("34c14ad3-486c-49a3-bf77-2c7c497d10d2")]        
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IfgDomain
    {
        IfgPatterns Patterns{get;}
        IfgBoundaries Boundaries{get;}
        string ExportXml();
        bool ImportXml(string xml);
    }
}
