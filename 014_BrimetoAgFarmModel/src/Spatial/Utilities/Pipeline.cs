/*
 * The base of a chain of geometry handlers: each call is passed to Next when one is set, and a
 * null Next ends the chain. Subclasses override a step, do their own work and then call the base
 * method to pass the step on.
 */
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Spatial.Utilities
{
    public abstract class Pipeline : IPipeline
    {
        public IPipeline Next { get; set; }

        public virtual void BeginGeometry(SpatialType type)
        {
            if (Next != null)
            {
                Next.BeginGeometry(type);
            }
        }

        public virtual void BeginFigure(Point position)
        {
            if (Next != null)
            {
                Next.BeginFigure(position);
            }
        }

        public virtual void LineTo(Point position)
        {
            if (Next != null)
            {
                Next.LineTo(position);
            }
        }

        public virtual void EndFigure()
        {
            if (Next != null)
            {
                Next.EndFigure();
            }
        }

        public virtual void EndGeometry()
        {
            if (Next != null)
            {
                Next.EndGeometry();
            }
        }
    }
}
