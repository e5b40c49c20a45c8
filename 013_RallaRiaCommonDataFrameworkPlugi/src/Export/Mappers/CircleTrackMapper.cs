/*
 * Converts setup-model objects into card-model objects for protobuf export, with one mapper class
 * per kind of entity. The mappers build on each other: EntityMapper creates a new target and
 * copies the base fields, DefinedEntityMapper adds Id, and the higher mappers (crop, EPA product,
 * fertilizer, farm, client, tracks) start from a base mapper's result and then fill in their own
 * fields, often through static converters. Every public list overload turns a null list into an
 * empty one and maps the elements in order. Parameterless constructors wire up default concrete
 * collaborators, while the other constructors take injected ones, which are the only state these
 * mappers keep.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using SetupModels = RallaRia.CommonDataFramework.ObjectModel.Setup;
using CardModels = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class CircleTrackMapper : ICircleTrackMapper
    {
        #region Private Fields

        /// <summary>
        /// The unique-entity, point and tram-line mappers fill the track itself, and the field,
        /// farm and client mappers serve only the tagged-entity dispatch in MapTaggedEntity.
        /// </summary>
        private IUniqueEntityMapper _uniqueEntityMapper;
        private IPointMapper _pointMapper;
        private ITramLineAttributesMapper _tramLineAttributesMapper;
        private IFieldMapper _fieldMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;

        #endregion


        #region Constructors

        /// <summary>
        /// Each default-constructed instance gets its own fresh collaborators, and FarmMapper in
        /// turn builds its own ClientMapper, so no mapper instances are shared between track
        /// mappers.
        /// </summary>
        public CircleTrackMapper() : this(new UniqueEntityMapper(), new PointMapper(), new TramLineAttributesMapper(), new FieldMapper(), new FarmMapper(), new ClientMapper())
        {
        }

        /// <summary>
        /// Arguments are stored without null checks, so a null collaborator only fails when Map
        /// first uses it.
        /// </summary>
        public CircleTrackMapper(IUniqueEntityMapper uniqueEntityMapper, IPointMapper pointMapper, ITramLineAttributesMapper tramLineAttributesMapper, IFieldMapper fieldMapper, IFarmMapper farmMapper, IClientMapper clientMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _pointMapper = pointMapper;
            _tramLineAttributesMapper = tramLineAttributesMapper;
            _fieldMapper = fieldMapper;
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
        }

        #endregion


        #region Public Methods

        public List<CardModels.CircleTrack> Map(List<SetupModels.CircleTrack> circleTracks)
        {
            // A null input gives an empty list instead of null, so callers can iterate the result
            // without checking.
            if (circleTracks == null) { return new List<CardModel.Models.CircleTrack>(); }
            // The method group binds to the private single-track overload, so output order and
            // length match the input, for example three tracks give three card tracks in the same
            // order.
            return circleTracks.Select(Map).ToList();

        }

        #endregion


        #region Private methods

        private CardModel.Models.CircleTrack Map(SetupModels.CircleTrack circleTrack)
        {
            // The unique-entity mapper creates the target and copies the shared identity fields,
            // and the track-specific properties are then set on that same instance.
            var solution = _uniqueEntityMapper.Map<SetupModels.CircleTrack, CardModel.Models.CircleTrack>(circleTrack);

            solution.CenterPoint = _pointMapper.Map(circleTrack.CenterPoint);
            solution.CircleEdgeRadius = VariableNumberConverter.Convert(circleTrack.CircleEdgeRadius);
            solution.OriginalDistanceToCenter = VariableNumberConverter.Convert(circleTrack.OriginalDistanceToCenter);
            solution.RadialHeading = VariableNumberConverter.Convert(circleTrack.RadialHeading);
            solution.RadialShift = VariableNumberConverter.Convert(circleTrack.RadialShift);
            solution.RadiusOffset = VariableNumberConverter.Convert(circleTrack.RadiusOffset);
            solution.SaveMethod = DefinedTypeValueConverter.Convert(circleTrack.SaveMethod);
            solution.TramLineAttributes = _tramLineAttributesMapper.Map(circleTrack.TramLineAttributes);
            // Only Field, Farm and Client tags are carried over, and any other tag becomes null.
            solution.TaggedEntity = MapTaggedEntity(circleTrack.TaggedEntity);

            return solution;
        }

        /// <summary>
        /// Checks the runtime type in the order Field, Farm, Client and hands the object to the
        /// matching mapper. A null tag fails every is test and returns null. For example, a Farm
        /// tag goes to FarmMapper, which also maps the farm's Client.
        /// </summary>
        private CardModels.UniqueEntity MapTaggedEntity(SetupModels.UniqueEntity taggedEntity) {
            if (taggedEntity is SetupModels.Field)
                return _fieldMapper.Map(taggedEntity as SetupModels.Field);
            if (taggedEntity is SetupModels.Farm)
                return _farmMapper.Map(taggedEntity as SetupModels.Farm);
            if (taggedEntity is SetupModels.Client)
                return _clientMapper.Map(taggedEntity as SetupModels.Client);
            return null;
        }

        #endregion

    }
    
    /// <summary>
    /// Client mapping adds nothing beyond the unique-entity base fields.
    /// </summary>
    public class ClientMapper : IClientMapper
    {
        #region Private Fields

        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        #endregion


        #region Constructors

        public ClientMapper() : this(new UniqueEntityMapper())
        {
        }

        public ClientMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        #endregion


        #region Public Methods

        public CardModel.Models.Client Map(SetupModels.Client client)
        {
            // Returning null instead of throwing lets optional references, such as a farm's Client
            // or a track's tag, stay empty in the card model.
            if (client == null) { return null; }
            return _uniqueEntityMapper.Map<SetupModels.Client, CardModel.Models.Client>(client);
        }

        public List<CardModel.Models.Client> Map(List<SetupModels.Client> clients)
        {
            if (clients == null) { return new List<CardModel.Models.Client>(); }
            // A null element maps to a null entry, so the output list keeps the input's length and
            // positions.
            return clients.Select(Map).ToList();
        }
        
        #endregion

    }
    
    public class CropMapper : ICropMapper
    {
        #region Private Fields

        /// <summary>
        /// Crops are defined entities, so their base fields and Id come through this mapper.
        /// </summary>
        private readonly IDefinedEntityMapper _definedEntityMapper;

        #endregion

        #region Constructors

        public CropMapper()
            : this(new DefinedEntityMapper())
        {
        }

        public CropMapper(IDefinedEntityMapper definedEntityMapper)
        {
            _definedEntityMapper = definedEntityMapper;
        }

        #endregion

        #region Public Methods

        public Crop Map(SetupModels.Crop crop)
        {
            // The check comes first because DefinedEntityMapper throws ArgumentNullException on
            // null, while this mapper lets a missing crop map to null.
            if (crop == null) { return null; }
            var solution = _definedEntityMapper.Map<SetupModels.Crop, Crop>(crop);

            // LegacyId is copied as is, while the two numeric values go through
            // VariableNumberConverter into the card representation.
            solution.LegacyId = crop.LegacyId;
            solution.StandardPayableMoisture = VariableNumberConverter.Convert(crop.StandardPayableMoisture);
            solution.Weight = VariableNumberConverter.Convert(crop.Weight);

            return solution;
        }

        public List<Crop> Map(List<SetupModels.Crop> crops)
        {
            if (crops == null) { return new List<Crop>(); }
            return crops.Select(Map).ToList();
        }
        
        #endregion

    }
    
    public class CropVarietyMapper : ICropVarietyMapper
    {
        #region Private Fields

        private readonly ICropMapper _cropMapper;
        private readonly IProductMapper _productMapper;

        #endregion

        #region Constructors

        public CropVarietyMapper() : this(new CropMapper(), new ProductMapper())
        {
        }

        public CropVarietyMapper(ICropMapper cropMapper, IProductMapper productMapper)
        {
            _cropMapper = cropMapper;
            _productMapper = productMapper;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// A null list becomes an empty list, and null varieties inside it become null entries
        /// because the single-item overload returns null for them.
        /// </summary>
        public List<CardModel.Models.CropVariety> Map(List<SetupModels.CropVariety> cropVarieties)
        {
            if (cropVarieties == null) { return new List<CardModel.Models.CropVariety>(); }
            return cropVarieties.Select(Map).ToList();
        }

        public CardModel.Models.CropVariety Map(SetupModels.CropVariety variety)
        {
            if (variety == null) { return null; }
            // The product mapper supplies the product base fields, and the variety-specific values
            // are then added to the same object.
            var solution = _productMapper.Map<SetupModels.CropVariety, CardModel.Models.CropVariety>(variety);

            solution.IsGMO = variety.IsGMO;
            solution.IsTreated = variety.IsTreated;
            solution.Color = variety.Color;
            solution.ColorSpace = variety.ColorSpace;
            // A variety without a crop gets a null Crop, because CropMapper returns null for null.
            solution.Crop = _cropMapper.Map(variety.Crop);
            // Seed weights are a collection, so they go through the private helper, which never
            // hands back null.
            solution.SeedWeight = MapSeedWeight(variety.SeedWeight);

            return solution;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// A null sequence becomes an empty list, and otherwise each seed weight is converted in
        /// order, so two input weights give two representations in the same positions.
        /// </summary>
        private List<VariableNumberRepresentation> MapSeedWeight(IEnumerable<RallaRia.Representation.RepresentationSystem.VariableNumber> seedWeights)
        {
            if (seedWeights == null) { return new List<VariableNumberRepresentation>(); }
            return seedWeights.Select(VariableNumberConverter.Convert).ToList();
        }

        #endregion
    }
    
    public class CurvedTrackedLineMapper : ICurvedTrackedLineMapper
    {
        #region Private Members

        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly ISpatialProjectionMapper _spatialProjectionMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Default wiring also creates a separate ClientMapper here, besides the one inside the
        /// default FarmMapper.
        /// </summary>
        public CurvedTrackedLineMapper()
            : this(new SpatialItemMapper(), new SpatialProjectionMapper(), new FieldMapper(), new FarmMapper(),
                new ClientMapper())
        {
        }

        public CurvedTrackedLineMapper(ISpatialItemMapper spatialItemMapper,
            ISpatialProjectionMapper spatialProjectionMapper, IFieldMapper fieldMapper, IFarmMapper farmMapper, IClientMapper clientMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _spatialProjectionMapper = spatialProjectionMapper;
            _fieldMapper = fieldMapper;
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
        }

        #endregion Constructor

        #region Public Methods

        public List<CardModel.Models.CurvedTrackedLine> Map(List<SetupModels.CurvedTrackedLine> curvedTrackedLines)
        {
            // Same contract as the other list mappers: null in gives an empty list out, and
            // otherwise the order is kept.
            if (curvedTrackedLines == null) { return new List<CardModel.Models.CurvedTrackedLine>(); }
            return curvedTrackedLines.Select(Map).ToList();
        }

        #endregion Public Methods

        #region Private Methods

        private CardModel.Models.CurvedTrackedLine Map(SetupModels.CurvedTrackedLine curvedTrackedLine)
        {
            // The spatial-item mapper creates the target and fills the shared spatial fields
            // before the line-specific shift, reference and projection values are added.
            var solution = _spatialItemMapper.Map<SetupModels.CurvedTrackedLine, CardModel.Models.CurvedTrackedLine>(curvedTrackedLine);

            solution.EastShiftComponent = VariableNumberConverter.Convert(curvedTrackedLine.EastShiftComponent);
            solution.NorthShiftComponent = VariableNumberConverter.Convert(curvedTrackedLine.NorthShiftComponent);
            solution.ReferenceLatitude = VariableNumberConverter.Convert(curvedTrackedLine.ReferenceLatitude);
            solution.ReferenceLongitude = VariableNumberConverter.Convert(curvedTrackedLine.ReferenceLongitude);
            // The spatial projection is delegated to its own mapper and not converted inline like
            // the numeric fields.
            solution.SpatialProjection = _spatialProjectionMapper.Map(curvedTrackedLine.SpatialProjection);
            solution.TaggedEntity = MapTaggedEntity((curvedTrackedLine.TaggedEntity));

            return solution;
        }
		
        /// <summary>
        /// Same dispatch as in CircleTrackMapper: Field, then Farm, then Client, with null for a
        /// null or any other tag type.
        /// </summary>
        private CardModel.Models.UniqueEntity MapTaggedEntity(SetupModels.UniqueEntity taggedEntity) {
            if (taggedEntity is SetupModels.Field)
                return _fieldMapper.Map(taggedEntity as SetupModels.Field);
            if (taggedEntity is SetupModels.Farm)
                return _farmMapper.Map(taggedEntity as SetupModels.Farm);
            if (taggedEntity is SetupModels.Client)
                return _clientMapper.Map(taggedEntity as SetupModels.Client);
            return null;
        }
        
        #endregion Private Methods

    }
    
    /// <summary>
    /// Sits between EntityMapper and the concrete defined-entity mappers and adds only the Id on
    /// top of the base fields.
    /// </summary>
    public class DefinedEntityMapper : IDefinedEntityMapper
    {
        #region Private Fields

        private readonly IEntityMapper _entityMapper;

        #endregion

        #region Constructors

        public DefinedEntityMapper()
            : this(new EntityMapper())
        {
        }

        public DefinedEntityMapper(IEntityMapper entityMapper)
        {
            _entityMapper = entityMapper;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The new() constraint passes down to EntityMapper, which must instantiate TTo. Unlike the
        /// concrete mappers, this throws on null, so callers such as CropMapper check for null
        /// before calling.
        /// </summary>
        public TTo Map<TFrom, TTo>(TFrom definedEntity)
            where TFrom : SetupModels.DefinedEntity
            where TTo : CardModels.DefinedEntity, new()
        {
            if (definedEntity == null) { throw new System.ArgumentNullException("definedEntity"); }

            var solution = _entityMapper.Map<TFrom, TTo>(definedEntity);
            // Id is set after the base copy and is the only field this layer adds.
            solution.Id = definedEntity.Id;
            return solution;
        }

        #endregion

    }
    
    /// <summary>
    /// Root of the mapping chain: every other mapper that builds a target ultimately depends on
    /// this class or a sibling base mapper to create the instance.
    /// </summary>
    public class EntityMapper : IEntityMapper
    {
        #region Public Methods

        public TTo Map<TFrom, TTo>(TFrom entity)
            where TFrom : SetupModels.Entity
            where TTo : CardModels.Entity, new()
        {
            // Throwing here means a null never silently produces an empty target object.
            if (entity == null) { throw new System.ArgumentNullException("entity"); }

            // The target is always a new instance, so the card model never shares objects with the
            // setup model at this level.
            var solution = new TTo();
            solution.Active = entity.Active;
            solution.LastModified = entity.LastModified;
            solution.Name = entity.Name;
            solution.SourceNode = entity.SourceNode;
            return solution;
        }

        #endregion
    }
    
    public class EpaProductMapper : IEpaProductMapper
    {
        #region Private Fields

        private readonly IProductMapper _productMapper;

        #endregion

        #region Constructors

        public EpaProductMapper() : this(new ProductMapper())
        {
        }

        public EpaProductMapper(IProductMapper productMapper)
        {
            _productMapper = productMapper;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Used as a base by product kinds that carry EPA data: the product fields come first, then
        /// the material classification is converted and the registration number is copied.
        /// </summary>
        public TTo Map<TFrom, TTo>(TFrom epaProduct)
            where TFrom : SetupModels.EpaProduct
            where TTo : CardModel.Models.EpaProduct, new()
        {
            // Throws instead of returning null, so a null fertilizer passed down from
            // FertilizerMapper surfaces here as ArgumentNullException.
            if (epaProduct == null) { throw new System.ArgumentNullException("epaProduct"); }

            var solution = _productMapper.Map<TFrom, TTo>(epaProduct);

            solution.MaterialClassification = MaterialClassificationConverter.Convert(epaProduct.MaterialClassification);
            solution.EpaRegistrationNumber = epaProduct.EpaRegistrationNumber;

            return solution;
        }

        #endregion

    }
    
    public class FarmMapper : IFarmMapper
    {
        #region Private Fields

        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IClientMapper _clientMapper;

        #endregion

        #region Constructors

        public FarmMapper()
            : this(new UniqueEntityMapper(), new ClientMapper())
        {
        }

        public FarmMapper(IUniqueEntityMapper uniqueEntityMapper, IClientMapper clientMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _clientMapper = clientMapper;
        }

        #endregion

        #region Public Methods

        public CardModel.Models.Farm Map(SetupModels.Farm farm)
        {
            if (farm == null) { return null; }
            var solution = _uniqueEntityMapper.Map<SetupModels.Farm, CardModel.Models.Farm>(farm);

            // The farm's owning client is mapped as a nested object, and a farm without a client
            // keeps a null Client.
            solution.Client = _clientMapper.Map(farm.Client);

            return solution;
        }

        public List<CardModel.Models.Farm> Map(List<SetupModels.Farm> farms)
        {
            if (farms == null) { return new List<CardModel.Models.Farm>(); }
            // A null farm in the list maps to a null entry, because the single-farm overload
            // returns null for null.
            return farms.Select(Map).ToList();
        }
        
        #endregion

    }
    
    public class FertilizerMapper : IFertilizerMapper
    {
        #region Private Fields

        private readonly IEpaProductMapper _epaProductMapper;
        private readonly IProductTypeMapper _productTypeMapper;

        #endregion

        #region Constructors

        public FertilizerMapper() : this(new EpaProductMapper(), new ProductTypeMapper())
        {
        }

        public FertilizerMapper(IEpaProductMapper epaProductMapper, IProductTypeMapper productTypeMapper)
        {
            _epaProductMapper = epaProductMapper;
            _productTypeMapper = productTypeMapper;
        }

        #endregion

        #region Public Methods

        public List<CardModel.Models.Fertilizer> Map(List<SetupModels.Fertilizer> fertilizers)
        {
            if (fertilizers == null) { return new List<CardModel.Models.Fertilizer>(); }
            return fertilizers.Select(Map).ToList();
        }

        /// <summary>
        /// Has no null check of its own and relies on EpaProductMapper, so a list that contains a
        /// null fertilizer makes the whole list mapping throw.
        /// </summary>
        public CardModel.Models.Fertilizer Map(SetupModels.Fertilizer fertilizer)
        {
            var solution = _epaProductMapper.Map<SetupModels.Fertilizer, CardModel.Models.Fertilizer>(fertilizer);

            // The fertilizer type is delegated to the product-type mapper after all the
            // EPA-product and product fields are set.
            solution.FertilizerType = _productTypeMapper.Map(fertilizer.FertilizerType);

            return solution;
        }

        #endregion
    }
}
