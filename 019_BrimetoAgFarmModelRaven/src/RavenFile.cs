using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Spatial;
using System.Text;

namespace Brimeto.Ag.FarmModel.Raven
{
  public class RavenFile : IFile
  {
    private string _filename;
    private static Sensor _ElevationSensor = Sensor.CreateSensor("Elevation", SensorType.Elevation, null, null);
    private static Sensor _HeadingSensor = Sensor.CreateSensor("Heading", SensorType.Heading, null, null);
    private static Sensor _SpeedSensor = Sensor.CreateSensor("Speed", SensorType.Speed, null, null);
    private List<Section> _sections;
    private bool _isHarvest;
    private Dictionary<Tuple<string, string>, Product> _ProductLookup;
    private Commodity _commodity;
    private int _SectionColStart = 7;

    /// <summary>
    /// Constructor which just has a filename
    /// </summary>
    /// <param name="filename"></param>
    public RavenFile(string filename)
    {
      _filename = filename;
      Properties = new Dictionary<string, object>();
      _sections = new List<Section>();
      _ProductLookup = new Dictionary<Tuple<string, string>, Product>();
    }

    /// <summary>
    /// Name of the file
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Is the file selected
    /// </summary>
    public bool IsSelected { get; set; }

    /// <summary>
    /// Dictionary of Key-Value pairs where the key is a name that presents the meant of value and the value can be any type
    ///  </summary>
    public System.Collections.Generic.IDictionary<string, object> Properties { get; set; }

    /// <summary>
    /// Read the file, RavenEVi specifically
    /// </summary>
    /// <param name="summary"></param>
    /// <returns></returns>
    public bool Read(Summary summary)
    {
      XElement prescriptions = XDocument.Load(_filename, LoadOptions.SetBaseUri).Root;
      DateTime Start = DateTime.Parse(prescriptions.Element(RavenXMLNodes.StartDate).Value);
      DateTime End = DateTime.Parse(prescriptions.Element(RavenXMLNodes.EndDate).Value);

      //Read Operators and Clients from file
      ReadOperators(summary, prescriptions);
      Field field = ReadClientFarmField(summary, prescriptions);


      //Create Task
      string jobname = prescriptions.Element(RavenXMLNodes.JobName).Value != null ? prescriptions.Element(RavenXMLNodes.JobName).Value : "Task " + Start;//task name
      var task = new Task(jobname) { Name = jobname, Field = field };

      //Read Crop from file - prescription only
      CreateCropIfPresent(summary, prescriptions, task);


      //Create session and set time
      var session = new Session("Session1 " + task.Key) { Name = "Session1 " + task.Key, StartUTC = Start, EndUTC = End };

      // Read Field and Weather Conditions and set it to the session (done with Sessions)
      ReadFieldandWeatherConditions(prescriptions, session);

      //Create a Dataset
      var dataset = new DataSet("DataSet1") { Name = "DataSet1" };
      dataset.SensorUses.Add((new SensorUse() { Sensor = _ElevationSensor }));
      dataset.SensorUses.Add((new SensorUse() { Sensor = _HeadingSensor }));
      dataset.SensorUses.Add((new SensorUse() { Sensor = _SpeedSensor }));

      //Prepare sample
      using (SampleListBuilder samples = dataset.Samples.Open())
      {
        int tabFileIndx = 0;
        // Each implement builds its own sensors and DDI columns, but all implements share the same
        // sample list.
        foreach (var tabFile in prescriptions.Element(RavenXMLNodes.Implements).Elements(RavenXMLNodes.Implement))
        {
          //Prepare data structure to store section information
          var sections = new List<Section>();
          var createdSensors = new Dictionary<string, Sensor>();
          var ddiDictionary = new Dictionary<string, List<Tuple<int, int>>>();


          XElement equipmentData = tabFile.Element(RavenXMLNodes.tabFormat).Element(RavenXMLNodes.SegmentFormat).Element(RavenXMLNodes.EquipmentData);
          // The harvest flag must be known before the segments are read.
          if (equipmentData != null && IsHarvestEquipmentData(equipmentData))
            _isHarvest = true;

          foreach (var region in tabFile.Elements(RavenXMLNodes.Segment))
          {
            // For harvest files we read commodity else read product
            if (!_isHarvest)
              ReadProduct(summary, region);
            else
              ReadCommodity(summary, region);


            //read Sections
            SetupSections(region, sections);
          }


          // Columns 0 to 6 are fixed: segment ID, time, latitude, longitude, elevation, heading
          // and speed. Equipment and section data start at column 7.
          int colStart = 7;
          // Read DDI's for tab files  
          if (equipmentData != null)
          {
            colStart = ReadEquipmentDataDDIs(tabFileIndx, createdSensors, colStart, equipmentData, sections.Count);
          }

          foreach (var section in tabFile.Element(RavenXMLNodes.tabFormat).Element(RavenXMLNodes.SegmentFormat).Elements(RavenXMLNodes.EquipmentSection))
          {
            colStart = ReadTabFileFormat(tabFileIndx, createdSensors, ddiDictionary, colStart, section, sections.Count);
          }

          // Now add all the SensorUses to dataset

          AddSensorUsesToDataSet(dataset, createdSensors);

          string directory = Path.GetDirectoryName(_filename);
          var tabfile = tabFile.Element(RavenXMLNodes.TABFileName).Value; //".tab file name";
          var tabfilePath = ResolveTabFilePath(directory, tabfile);

          ReadTabFile(summary, dataset, tabFileIndx, sections, createdSensors, ddiDictionary, tabfilePath, samples);
          ++tabFileIndx;
        }//foreach


        if (_isHarvest)
        {
          task.Type = TaskType.Harvest;
        }
      }

      //Add dataset to session
      session.DataSets.Add(dataset);

      //Add session to task
      task.Sessions.Add(session);

      //Get crop from summary and set it to the task
      task.Crop = summary.Crops.FirstOrDefault();

      //Add task to summary
      summary.Tasks.Add(task);
      return true;

    }//Read


    private static bool IsHarvestEquipmentData(XElement equipmentData)
    {
      return equipmentData.Elements(RavenXMLNodes.DDI).Count() == 4 && equipmentData.Elements(RavenXMLNodes.DDI).First().Value == "D87";
    }

    /// <summary>
    /// Resolves a .tab file name against the job directory; the result must lie inside that directory
    /// </summary>
    /// <param name="directory"></param>
    /// <param name="tabfile"></param>
    /// <returns></returns>
    private static string ResolveTabFilePath(string directory, string tabfile)
    {
      string baseDir = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
      // The full path is checked against the job directory with a separator added, so a sibling
      // directory that shares the prefix is rejected and ".." cannot leave the directory. The
      // comparison ignores case.
      string fullPath = Path.GetFullPath(Path.Combine(baseDir, tabfile));
      string prefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
      if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        throw new InvalidDataException("The .tab file '" + tabfile + "' is outside the job directory.");
      return fullPath;
    }

    /// <summary>
    /// Reads the Field conditions and Weather snap shot and prepares the notes needed by the session
    /// </summary>
    /// <param name="root"></param>
    /// <param name="session"></param>
    private static void ReadFieldandWeatherConditions(XElement root, Session session)
    {
      // Read the otherNotes
      // "REI:{0}, SoilCondition:{1}, Moisture:{2}, DewPoint:{3}, BarometricPressure:{4}, WindDirection:{5}, Notes:{6}"
      var otherNotes = new StringBuilder();
      var fieldConditions = root.Element(RavenXMLNodes.FieldConditions);
      if (fieldConditions != null && fieldConditions.HasElements)
      {
        if (fieldConditions.Element(RavenXMLNodes.REI) != null)
          otherNotes.AppendFormat("REI:{0}, ", fieldConditions.Element(RavenXMLNodes.REI).Value);
        if (fieldConditions.Element(RavenXMLNodes.SoilCondition) != null)
          otherNotes.AppendFormat("SoilCondition:{0}, ", fieldConditions.Element(RavenXMLNodes.SoilCondition).Value);
        if (fieldConditions.Element(RavenXMLNodes.Moisture) != null)
          otherNotes.AppendFormat("Moisture:{0}, ", fieldConditions.Element(RavenXMLNodes.Moisture).Value);
        if (fieldConditions.Element(RavenXMLNodes.Notes) != null)
          otherNotes.AppendFormat("Notes:{0}, ", fieldConditions.Element(RavenXMLNodes.Notes).Value);
      }
      var weatherSS = root.Element(RavenXMLNodes.WeatherSnapShots);
      if (weatherSS != null && weatherSS.HasElements)
      {
        // Only the first weather snapshot is used.
        var ss = weatherSS.Elements().FirstOrDefault();
        if (ss != null)
        {
          double temp;
          if (ss.Element(RavenXMLNodes.Temperature) != null && Double.TryParse(ss.Element(RavenXMLNodes.Temperature).Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp))
            session.Conditions.Temperature = temp;
          double humidity;
          if (ss.Element(RavenXMLNodes.Humidity) != null && Double.TryParse(ss.Element(RavenXMLNodes.Humidity).Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out humidity))
            session.Conditions.Humidity = humidity;
          if (ss.Element(RavenXMLNodes.DewPoint) != null)
            otherNotes.AppendFormat("DewPoint:{0}, ", ss.Element(RavenXMLNodes.DewPoint).Value);
          if (ss.Element(RavenXMLNodes.BarometricPressure) != null)
            otherNotes.AppendFormat("BarometricPressure:{0}, ", ss.Element(RavenXMLNodes.BarometricPressure).Value);
          double windgust;
          if (ss.Element(RavenXMLNodes.WindGust) != null && Double.TryParse(ss.Element(RavenXMLNodes.WindGust).Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out windgust))
            session.Conditions.WindGustSpeedKPH = windgust * 3.6;
          if (ss.Element(RavenXMLNodes.WindDirection) != null)
            otherNotes.AppendFormat("WindDirection:{0}, ", ss.Element(RavenXMLNodes.WindDirection).Value);
          double windspeed;
          if (ss.Element(RavenXMLNodes.WindSpeed) != null && Double.TryParse(ss.Element(RavenXMLNodes.WindSpeed).Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out windspeed))
            session.Conditions.WindSpeedKPH = windspeed * 3.6;
        }
      }
      // Every note ends with ", ", so the trailing separator is trimmed off. If no notes are
      // found, OtherNotes is an empty string.
      session.Conditions.OtherNotes = otherNotes.ToString().TrimEnd(new char[] { ' ', ',' });
    }

    /// <summary>
    /// Reads DDI Element in Tab File Section
    /// </summary>
    /// <param name="tabFileIndx"></param>
    /// <param name="createdSensors"></param>
    /// <param name="ddiDictionary"></param>
    /// <param name="col"></param>
    /// <param name="section"></param>
    /// <param name="sectionCount"></param>
    /// <returns></returns>
    private int ReadTabFileFormat(int tabFileIndx, Dictionary<string, Sensor> createdSensors, Dictionary<string, List<Tuple<int, int>>> ddiDictionary, int col, XElement section, int sectionCount)
    {
      int sectionID = Convert.ToInt32(section.Attribute("ID").Value);
      // DDI
      foreach (var ddi in section.Elements(RavenXMLNodes.DDI))
      {
        bool isUsefulDDI = CreateSensorifFirstOccurence(ddi.Value, createdSensors, tabFileIndx, sectionCount);
        AddUsefulDDIToDictionary(ddiDictionary, col, sectionID, ddi, isUsefulDDI);
        // The column counts up for every DDI, useful or not, because each DDI takes a place in the
        // tab row.
        col++;
      }
      return col;
    }

    /// <summary>
    /// Read the .tab file 
    /// </summary>
    private void ReadTabFile(Summary summary, DataSet dataset, int tabFileIndx, List<Section> sections, Dictionary<string, Sensor> createdSensors, Dictionary<string, List<Tuple<int, int>>> ddiDictionary, string tabfilePath, List<SampleBuilder> tempList)
    {

      using (var reader = new StreamReader(tabfilePath))
      {
        int count = 0;
        while (reader.Peek() >= 0)
        {
          var line = reader.ReadLine();
          var values = line.Split(new char[] { '\t' }).ToList();

          SampleBuilder sample = null;
          // Only the first implement file creates samples; its columns supply the time, position,
          // elevation, heading and speed that every later file reuses.
          if (tabFileIndx == 0)
          {
            sample = CreateSample(summary, dataset, sections, createdSensors, ddiDictionary, count, values, tempList);
          }
          else
          {
            // Rows of every implement file after the first are matched to samples by row position
            // alone; row N of this file adds its values to the sample built from row N of the
            // first file, so all the files must list the same points in the same order. A file
            // with more rows than the first throws an index error here.
            sample = tempList[count];
            if (sample != null)
            {
              ReadSampleValues(dataset, sample, values, summary, ddiDictionary, createdSensors, sections);
            }
          }
          ++count;
        } //while
      } //using(reader)
    }

    /// <summary>
    /// Adds SensorUses To DataSet
    /// </summary>
    /// <param name="dataset"></param>
    /// <param name="createdSensors"></param>
    private static void AddSensorUsesToDataSet(DataSet dataset, Dictionary<string, Sensor> createdSensors)
    {
      foreach (var sensor in createdSensors)
      {
        dataset.SensorUses.Add(new SensorUse()
        {
          Sensor = sensor.Value
        });
      }
    }

    /// <summary>
    /// Adds The useful ddi's to the ddi dictionary
    /// </summary>
    /// <param name="ddiDictionary"></param>
    /// <param name="col"></param>
    /// <param name="sectionID"></param>
    /// <param name="ddi"></param>
    /// <param name="isUsefulDDI"></param>
    private static void AddUsefulDDIToDictionary(Dictionary<string, List<Tuple<int, int>>> ddiDictionary, int col, int sectionID, XElement ddi, bool isUsefulDDI)
    {
      if (isUsefulDDI == true)
      {
        if (ddiDictionary.ContainsKey(ddi.Value))
          ddiDictionary[ddi.Value].Add(Tuple.Create(col, sectionID));
        else
        {
          ddiDictionary.Add(ddi.Value, new List<Tuple<int, int>>());
          ddiDictionary[ddi.Value].Add(Tuple.Create(col, sectionID));
        }
      }
    }

    /// <summary>
    /// Reads DDI elements for the equipment data, the .tab file may not contain info about DDI
    /// </summary>
    /// <param name="tabFileIndx"></param>
    /// <param name="createdSensors"></param>
    /// <param name="col"></param>
    /// <param name="equipmentData"></param>
    /// <param name="sectionCount"></param>
    private int ReadEquipmentDataDDIs(int tabFileIndx, Dictionary<string, Sensor> createdSensors, int col, XElement equipmentData, int sectionCount)
    {
      // Harvest EVi1 has four DDi"s : D90, D99, D121 or D87
      if (equipmentData.Elements(RavenXMLNodes.DDI).Count() == 4 && equipmentData.Elements(RavenXMLNodes.DDI).First().Value == "D87")
      {
        foreach (var ddi in equipmentData.Elements(RavenXMLNodes.DDI))
        {
          CreateSensorifFirstOccurence(ddi.Value, createdSensors, tabFileIndx, sectionCount);
        }
        _isHarvest = true;
        // In the harvest layout the four equipment-data columns are not counted into col, so the
        // section on/off flags start four columns past it. With col = 7 the flags begin at column
        // 11, right after yield at 7 and mass, moisture and density at 8, 9 and 10.
        _SectionColStart = col + 4;
      }
      else
      {
        foreach (var ddi in equipmentData.Elements(RavenXMLNodes.DDI))
        {
          CreateSensorifFirstOccurence(ddi.Value, createdSensors, tabFileIndx, sectionCount);
          col++;
        }
        // In the general layout the flags start one column past the last equipment-data column,
        // which leaves one column between them. RecordMachineSpecificValues reads that column as
        // the product ID for the first section. Example: with col = 7 and two DDIs, col becomes 9,
        // the first flag is at 10 and its product ID is at 9.
        _SectionColStart = col + 1;
      }
      return col;
    }

    /// <summary>
    /// Create a Crop if field info present
    /// </summary>
    /// <param name="summary"></param>
    /// <param name="root"></param>
    /// <param name="task"></param>
    private static void CreateCropIfPresent(Summary summary, XElement root, Task task)
    {
      if (root.Element(RavenXMLNodes.Field) != null)
      {
        if (root.Element(RavenXMLNodes.Field).Element(RavenXMLNodes.Crop) != null)
        {
          string cropname = root.Element(RavenXMLNodes.Field).Element(RavenXMLNodes.Crop).Value;
          task.Crop = new Crop(cropname) { Name = cropname };
          summary.Crops.Add(task.Crop);
        }
      }
    }

    /// <summary>
    /// Create Sample
    /// </summary>
    /// <param name="summary"></param>
    /// <param name="dataset"></param>
    /// <param name="sections"></param>
    /// <param name="createdSensors"></param>
    /// <param name="ddiDictionary"></param>
    /// <param name="count"></param>
    /// <param name="values"></param>
    /// <param name="tempList"></param>
    private SampleBuilder CreateSample(Summary summary, DataSet dataset, List<Section> sections, Dictionary<string, Sensor> createdSensors, Dictionary<string, List<Tuple<int, int>>> ddiDictionary, int count, List<string> values, List<SampleBuilder> tempList)
    {

      // Perform a sample operation to read values from a file and store it in vector of samples, but not completly write it
      SampleBuilder sample;
      DateTime acquired = DateTime.Parse(values[1]);

      // Construct the Geometry
      var point = new Brimeto.Ag.FarmModel.Spatial.Point() { Latitude = Convert.ToDouble(values[2], CultureInfo.InvariantCulture), Longitude = Convert.ToDouble(values[3], CultureInfo.InvariantCulture) };

      // Construct the Sample
      sample = new SampleBuilder() { CreatedUTC = acquired, Geometry = point };

      sample.SampleValues.Add(new SampleValueBuilder()
      {
        SensorUseValue = new SensorUseValueBuilder()
        {
          SensorUse = dataset.SensorUses.Where(s => s.Sensor == _ElevationSensor).FirstOrDefault(),
          Value = Convert.ToDouble(values[4], CultureInfo.InvariantCulture)
        }
      });
      sample.SampleValues.Add(new SampleValueBuilder()
      {
        SensorUseValue = new SensorUseValueBuilder()
        {
          SensorUse = dataset.SensorUses.Where(s => s.Sensor == _HeadingSensor).FirstOrDefault(),
          Value = Convert.ToDouble(values[5], CultureInfo.InvariantCulture)
        }
      });
      sample.SampleValues.Add(new SampleValueBuilder()
      {
        SensorUseValue = new SensorUseValueBuilder()
        {
          SensorUse = dataset.SensorUses.Where(s => s.Sensor == _SpeedSensor).FirstOrDefault(),
          Value = Convert.ToDouble(values[6], CultureInfo.InvariantCulture)
        }
      });
      // Read and set the Sample values
      ReadSampleValues(dataset, sample, values, summary, ddiDictionary, createdSensors, sections);


      // Save sample 
      tempList.Add(sample);
      return sample;
    }

    /// <summary>
    /// Gets Sections
    /// </summary>
    /// <param name="region"></param>
    /// <returns></returns>
    private void SetupSections(XElement region, List<Section> sections)
    {
      if (region.Element(RavenXMLNodes.EquipmentSetup) != null)
      {
        //Equipment setup contains default valuse for sections, each section belongs to a child machine
        foreach (var section in region.Element(RavenXMLNodes.EquipmentSetup).Elements(RavenXMLNodes.EquipmentSection))
        {
          Extensions.GetOrAdd(sections, new Section(section.Attribute("ID").Value)
                                  {
                                    CenterOffset = Convert.ToDouble(section.Element(RavenXMLNodes.LeftOffset).Value, CultureInfo.InvariantCulture),
                                    InLineOffset = Convert.ToDouble(section.Element(RavenXMLNodes.ForwardOffset).Value, CultureInfo.InvariantCulture),
                                    Width = Convert.ToDouble(section.Element(RavenXMLNodes.Width).Value, CultureInfo.InvariantCulture)
                                  });
        }
      }
    }

    /// <summary>
    /// Set SampleValues
    /// </summary>
    /// <param name="dataset"></param>
    /// <param name="sample"></param>
    /// <param name="values"></param>
    /// <param name="summary"></param>
    /// <param name="ddiDictionary"></param>
    /// <param name="createdSensors"></param>
    /// <param name="sections"></param>
    private void ReadSampleValues(DataSet dataset, SampleBuilder sample, List<string> values, Summary summary, Dictionary<string, List<Tuple<int, int>>> ddiDictionary, Dictionary<string, Sensor> createdSensors, List<Section> sections)
    {
      // The branch order matters. Harvest always wins. If no section DDI was kept, the code falls
      // back to the fixed layout.
      if (_isHarvest) // Harvest EVi1
        RecordHarvestValues(dataset, sample, values, createdSensors, sections);
      else if (ddiDictionary.Count != 0) // Raven with section non specific data
        RecordSectionSpecificValues(dataset, sample, values, ddiDictionary, createdSensors, sections);
      else // Machine Spcific (all nav data is known and obeys a specific format)
        RecordMachineSpecificValues(dataset, sample, values, createdSensors, sections);
    }

    /// <summary>
    /// Setting section specific values
    /// </summary>
    /// <param name="dataset"></param>
    /// <param name="sample"></param>
    /// <param name="values"></param>
    /// <param name="ddiDictionary"></param>
    private void RecordSectionSpecificValues(DataSet dataset, SampleBuilder sample, List<string> values, Dictionary<string, List<Tuple<int, int>>> ddiDictionary, Dictionary<string, Sensor> createdSensors, List<Section> sections)
    {
      foreach (var ddi in ddiDictionary)
      {
        foreach (var pair in ddi.Value)
        {
          //Setting up dataset
          var sensor = dataset.SensorUses.Where(s => s.Sensor == createdSensors[ddi.Key]).FirstOrDefault();

          //Setting up values
          if (Convert.ToInt32(values[pair.Item1 + 2]) == 1 && Convert.ToDouble(values[pair.Item1], CultureInfo.InvariantCulture) != 0)
          {
            int productcolIndx = pair.Item1 + 1;
            var value = new SampleValueBuilder
            {
              Section = sections.Where(s => s.Key == pair.Item2.ToString()).FirstOrDefault() as ISection,
              Product = _ProductLookup.ContainsKey(Tuple.Create(values[0], values[productcolIndx])) ? _ProductLookup[Tuple.Create(values[0], values[productcolIndx])] : null,
              SensorUseValue = new SensorUseValueBuilder
              {
                SensorUse = sensor,
                //if Units is Volume like Gallons then convert that into SI 
                // Converts Milliliters/hectare to Liters/hectare
                Value = Convert.ToDouble(values[pair.Item1], CultureInfo.InvariantCulture) * ((sensor.Sensor.Units != Units.millilitersPerSquareMeter && sensor.Sensor.Units != Units.Seed_m2) ? 1.0e-06 : 1)
              }
            };
            sample.SampleValues.Add(value);
          }
        }
      }//foreach(ddi)
    }

    /// <summary>
    /// Record Values in a Harvest file
    /// </summary>
    /// <param name="createdSensors"></param>
    private void RecordHarvestValues(DataSet dataset, SampleBuilder sample, List<string> values, Dictionary<string, Sensor> createdSensors, List<Section> sections)
    {
      sample.SampleValues.Add(new SampleValueBuilder
      {
        SensorUseValue = new SensorUseValueBuilder
        {
          SensorUse = dataset.SensorUses.Where(s => s.Sensor == createdSensors["D90"]).FirstOrDefault(),
          Value = Convert.ToDouble(values[8], CultureInfo.InvariantCulture)
        }
      });
      sample.SampleValues.Add(new SampleValueBuilder
      {
        SensorUseValue = new SensorUseValueBuilder
        {
          SensorUse = dataset.SensorUses.Where(s => s.Sensor == createdSensors["D99"]).FirstOrDefault(),
          Value = Convert.ToDouble(values[9], CultureInfo.InvariantCulture) * 0.0001
        }
      });
      sample.SampleValues.Add(new SampleValueBuilder
      {
        SensorUseValue = new SensorUseValueBuilder
        {
          SensorUse = dataset.SensorUses.Where(s => s.Sensor == createdSensors["D121"]).FirstOrDefault(),
          Value = Convert.ToDouble(values[10], CultureInfo.InvariantCulture) * (1.0e-06)
        }
      });


      // Record Harvest mass per area
      int sectionId = _SectionColStart;
      foreach (var section in sections)
      {
        // Harvest section flags start at _SectionColStart and are one column apart, in the same
        // order as the sections list. Every section that is on gets the same yield from column 7.
        if (Convert.ToInt32(values[sectionId]) == 1)
        {
          sample.SampleValues.Add(new SampleValueBuilder
          {
            Section = section,
            Product = _commodity,
            SensorUseValue = new SensorUseValueBuilder
            {
              SensorUse = dataset.SensorUses.Where(s => s.Sensor == createdSensors["D87"]).FirstOrDefault(),
              Value = Convert.ToDouble(values[7], CultureInfo.InvariantCulture) * (1.0e-06)//toMegaGramsPerHectare
            }
          });
        }
        ++sectionId;
      }
    }

    /// <summary>
    /// Record Machine Specific data which matches a particular format and all nav data is known (ie the wayGeoNum ddi's are present)
    /// </summary>
    /// <param name="dataset"></param>
    /// <param name="sample"></param>
    /// <param name="values"></param>
    /// <param name="createdSensors"></param>
    private void RecordMachineSpecificValues(DataSet dataset, SampleBuilder sample, List<string> values, Dictionary<string, Sensor> createdSensors, List<Section> sections)
    {
      int sectionColStart = _SectionColStart;
      foreach (var section in sections)
      {
        if (Convert.ToInt32(values[sectionColStart]) == 1)
        {
          foreach (var pair in createdSensors)
          {
            Product currProduct = _ProductLookup.ContainsKey(Tuple.Create(values[0], values[sectionColStart - 1])) ? _ProductLookup[Tuple.Create(values[0], values[sectionColStart - 1])] : null;
            sample.SampleValues.Add(new SampleValueBuilder
            {
              Section = section,
              Product = currProduct,
              SensorUseValue = new SensorUseValueBuilder
              {
                SensorUse = dataset.SensorUses.Where(s => s.Sensor == pair.Value).FirstOrDefault(),
                Value = Convert.ToDouble(values[7], CultureInfo.InvariantCulture) * (pair.Value.Units != Units.Seed_m2 ? 1.0e-06 : 1)
              }
            });
          }
        }//if
        // Each section takes two columns, product ID then on/off flag, so the next flag is two
        // columns on. With _SectionColStart = 10, the flags sit at 10, 12, 14 and the product IDs
        // at 9, 11, 13.
        sectionColStart += 2;
      }//for
    }

    /// <summary>
    /// CreateSensors If First Occurence
    /// </summary>
    /// <param name="ddi">DDI String</param>
    /// <param name="createdSensors"></param>
    /// <returns></returns>
    private bool CreateSensorifFirstOccurence(string ddi, Dictionary<string, Sensor> createdSensors, int idx, int sectionCount)
    {
      // A DDI that already has a sensor counts as useful. Because the dictionary is per implement
      // file, a DDI repeated across sections shares one sensor and is recorded at each of its
      // columns.
      if (createdSensors.ContainsKey(ddi))
      {
        return true;
      }

      switch (ddi)
      {
        #region ISO Ddi Formats
        // Reference file: ISO11783-10_V1-1_Annex_K
        case ("D1"):
          {
            // Setup Task – LiquidActualRate = 0x0001 (D1, DD1, List 1 - setup)
            return false;
          }
        case ("D2"):
          {
            // Setup Task – LiquidSetRate = 0x0002 (DD 2, List 1 – setup)
            createdSensors.Add(ddi, new Sensor("LiquidRate" + idx) { Name = "Liquid Rate", Units = Units.L_m2, SensorType = SensorType.AppliedRate });
            return true;
          }
        case ("D6"):
          {
            // Setup Task – Solid ActualRate = 0x0003 (DD 6, List 1, setup)
            return false;
          }
        case ("D7"):
          {
            // Setup Task – Solid SetRate = 0x0004 (DD 7, List 1, setup)
            createdSensors.Add(ddi, new Sensor("SolidRate" + idx) { Name = "Solid Rate", Units = Units.Kg_m2, SensorType = SensorType.AppliedRate });
            return true;
          }
        case ("D11"):
          {
            // Actual Grain Specific Mass - GrainSpecificMassItem = 0x0005 (DD 11, List 1 – setup)
            return false;
          }
        case ("D12"):
          {
            // Setup Task – SingulatedSetRate = 0x0006 (DD 12, List 1 – setup)

            createdSensors.Add(ddi, new Sensor("SeedRate" + idx) { Name = "Seed Rate", Units = Units.Seed_m2, SensorType = SensorType.AppliedRate });
            return true;
          }
        case ("D87"):
          {
            // Yield actual flow = 0x0007 (DD 87, List 2 – measured)
            createdSensors.Add(ddi, Sensor.CreateSensor("Grain Flow", SensorType.MassYield, null, null));
            return true;
          }
        case ("D90"):
          {
            //        Yield actual mass =0n0008 (DD 90, List 2 – measured)
            createdSensors.Add(ddi, Sensor.CreateSensor("Mass", SensorType.Mass, null, null));
            return true;
          }
        case ("D99"):
          {
            //Actual moisture = 0x0009 (DD 99, List 2 – measured)
            createdSensors.Add(ddi, Sensor.CreateSensor("Moisture", SensorType.GrainMoisture, null, null));
            return true;
          }
        case ("D121"):
          {
            // We use D121 as density = 0x000C 
            createdSensors.Add(ddi, new Sensor("Density") { Name = "Density", Units = Units.Kg_m3, SensorType = SensorType.Density });
            return true;
          }
        case ("D197"):
          {
            return false;
          }
        case ("D198"):
          {
            return false;
          }
        #endregion
        #region RavenDDIFormats
        // Reference file: ISO Ddi's page 418 doc 941-50000-001.r1_RAVEN_EVI1_EVI2_File_Reference (section 3.3.2.4)
        case ("R11"):
          {
            //Only two sections is fert  and 3 sections is product
            if (sectionCount <= 2)
            {
              //fertilizer
              createdSensors.Add(ddi, new Sensor("GranularRate" + idx) { Name = "Granular Rate", Units = Units.Kg_m2, SensorType = SensorType.AppliedRate });
            }
            else
            {
              createdSensors.Add(ddi, new Sensor("LiquidRate" + idx) { Name = "Liquid Rate", Units = Units.L_m2, SensorType = SensorType.AppliedRate });
              //product
            }
            return true;
          }
        case ("R14"):
          {
            return false;
          }
        case ("R15"):
          {
            createdSensors.Add(ddi, new Sensor("LiquidRate" + idx) { Name = "Liquid Rate", Units = Units.L_m2, SensorType = SensorType.AppliedRate });
            return true;
          }
        case ("R16"):
          {
            return false;
          }
        case ("R17"):
          {
            createdSensors.Add(ddi, new Sensor("SolidRate" + idx) { Name = "Solid Rate", Units = Units.Kg_m2, SensorType = SensorType.AppliedRate });
            return true;
          }
        case ("R18"):
          {
            return false;
          }
        case ("R19"):
          {
            return false;
          }
        case ("R20"):
          {
            return false;
          }
        case ("R21"):
          {
            return false;
          }
        #endregion
        // Unknown DDIs and the ones that return false get no sensor, and their columns are still
        // counted so the columns that follow stay aligned.
        default: return false;
      }
    }

    /// <summary>
    /// Read Product
    /// </summary>
    /// <param name="summary"></param>
    /// <param name="region"></param>
    private void ReadProduct(Summary summary, XElement region)
    {
      /* For Each product we should ned to check the product type if its 'Product or 'Ingride'.  */

      foreach (var ingredient in region.Elements(RavenXMLNodes.Product))
      {
        // check if the ingredient element has more than one element to determine TankMix
        if (ingredient.Element(RavenXMLNodes.Ingredients) != null && (ingredient.Element(RavenXMLNodes.Ingredients).HasElements) && ingredient.Element(RavenXMLNodes.Ingredients).Elements(RavenXMLNodes.Ingredient).Count() > 1)
        {
          string segmentID = region.Attribute("ID").Value;
          string productID = ingredient.Attribute("ID").Value;

          var tankmix = new TankMix(ingredient.Element(RavenXMLNodes.Name).Value) { Name = ingredient.Element(RavenXMLNodes.Name).Value, Form = ProductForm.TankMix };

          // Loop through the ingredients to get list of Products, since TankMix contains product
          foreach (var element in ingredient.Element(RavenXMLNodes.Ingredients).Elements(RavenXMLNodes.Ingredient))
          {
            // only if it contains a namespace, is acutally considered an element
            if (element.HasElements)
            {
              var prodname = element.Element(RavenXMLNodes.Name).Value;
              tankmix.Ingredients.Add(new TankMixIngredient
              {
                MixComponent = summary.Products.GetOrAdd(new Chemical(prodname) { Name = prodname, Manufacturer = element.Element(RavenXMLNodes.Manufacturer) != null ? element.Element(RavenXMLNodes.Manufacturer).Value : null })
              });
            }
          }

          // building section-product table, LookUp
          if (!_ProductLookup.ContainsKey(Tuple.Create(segmentID, productID)))
          {
            _ProductLookup.Add(Tuple.Create(segmentID, productID), tankmix);
          }

          // Finally Add to summary the list of TankMix products encountered
          summary.Products.Add(tankmix);
        }
        // each product is a chemical, in this case there is only one : else if(chemical count==1) 
        else if (ingredient.Element(RavenXMLNodes.Ingredients) != null && ingredient.Element(RavenXMLNodes.Ingredients).Elements(RavenXMLNodes.Ingredient).Count() == 1)
        {
          var element = ingredient.Element(RavenXMLNodes.Ingredients).Element(RavenXMLNodes.Ingredient);

          string segmentID = region.Attribute("ID").Value;
          string productID = ingredient.Attribute("ID").Value;

          var chemname = element.Element(RavenXMLNodes.Name).Value;
          var product = summary.Products.GetOrAdd(new Chemical(chemname) { Name = chemname, Manufacturer = element.Element(RavenXMLNodes.Manufacturer) != null ? element.Element(RavenXMLNodes.Manufacturer).Value : null });

          // building section-product table, LookUp
          if (!_ProductLookup.ContainsKey(Tuple.Create(segmentID, productID)))
          {
            _ProductLookup.Add(Tuple.Create(segmentID, productID), product);
          }
        }
        else
        {
          // if there is no <Ingredients> element, then get the <Name> element of Product
          string segmentID = region.Attribute("ID").Value;
          string productID = ingredient.Attribute("ID").Value;
          if (ingredient.Element(RavenXMLNodes.Name) != null)
          {
            var product = summary.Products.GetOrAdd(new Product(ingredient.Element(RavenXMLNodes.Name).Value) { Name = ingredient.Element(RavenXMLNodes.Name).Value });
            if (!_ProductLookup.ContainsKey(Tuple.Create(segmentID, productID)))
            {
              _ProductLookup.Add(Tuple.Create(segmentID, productID), product);
            }
          }
        }
      }//foreach 
    }

    /// <summary>
    /// Read commodity, "Harvest" tasks only
    /// </summary>
    /// <param name="summary"></param>
    /// <param name="region"></param>
    /// <returns></returns>
    private void ReadCommodity(Summary summary, XElement region)
    {
      // Read the name of the Commodity from the 
      // - Prescriptions: <Product><Ingredients><+>
      // - Harvest: <Name>

      // Issue: For prescriptions since we dont have any commodities strickly
      // - each ingredient can be mapped to a seperate product

      // Result: Summary.Products will remain empty

      if (region.Element(RavenXMLNodes.Product).Element(RavenXMLNodes.Ingredients) != null && region.Element(RavenXMLNodes.Product).Element(RavenXMLNodes.Ingredients).HasElements)
      {
        // XElement.Value never returns null, so the Name element is always used when it exists. If
        // it is missing, this throws instead of falling back.
        string commodityName = region.Element(RavenXMLNodes.Product).Element(RavenXMLNodes.Name).Value != null ? region.Element(RavenXMLNodes.Product).Element(RavenXMLNodes.Name).Value : region.Element(RavenXMLNodes.Product).Element(RavenXMLNodes.Ingredients).Element(RavenXMLNodes.Ingredient).Element(RavenXMLNodes.Name).Value;
        var commodity = new Commodity(commodityName) { Name = commodityName, CropGrown = new Crop(commodityName) { Name = commodityName } };
        _commodity = commodity;

        summary.Products.Add(commodity);
        summary.Crops.GetOrAdd(commodity.CropGrown);
      }
      else
      {
        string commodityName = region.Element(RavenXMLNodes.Product).Element(RavenXMLNodes.Name).Value != null ? region.Element(RavenXMLNodes.Product).Element(RavenXMLNodes.Name).Value : "UnknownCommodity";
        var commodity = new Commodity(commodityName) { Name = commodityName, CropGrown = new Crop("UnknownCrop") { Name = "UnknownCrop" } };
        _commodity = commodity;

        summary.Products.Add(commodity);
        summary.Crops.GetOrAdd(commodity.CropGrown);
      }
    }

    /// <summary>
    /// Grab Farm, Field and Client info from XML
    /// </summary>
    /// <param name="summary"></param>
    /// <param name="root"></param>
    private Field ReadClientFarmField(Summary summary, XElement root)
    {
      var field = ParseField(root);

      summary.Fields.Add(field);

      // We need to check if valid
      if (field.Farm == null)
        return field;

      summary.Farms.Add(field.Farm);

      if (field.Farm.Client == null)
        return field;

      summary.Clients.Add(field.Farm.Client);

      return field;
    }

    #region Reading Operators, Clients, Farms and Fields

    /// <summary>
    /// ParseField - The methods below form the heart of the field parsing logic. 
    /// The parser parses the xml from the file into a Field with name, Farm and TillableArea
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    private static Field ParseField(XElement root)
    {
      if (root.Element(RavenXMLNodes.Field) != null)
      {
        // Field name
        var fieldname = root.Element(RavenXMLNodes.Field).Element(RavenXMLNodes.Name) != null ? root.Element(RavenXMLNodes.Field).Element(RavenXMLNodes.Name).Value : "UnknownField"; //"Field name";

        // The Farm comes with the field in the xml
        var farm = ParseFarm(root);

        // Build the field 
        var fld = new Field(fieldname) { Name = fieldname, Farm = CheckFarm(farm) ? farm : null, TillableArea = (root.Element(RavenXMLNodes.Field).Element(RavenXMLNodes.Area) != null) ? double.Parse(root.Element(RavenXMLNodes.Field).Element(RavenXMLNodes.Area).Value, CultureInfo.InvariantCulture) : (double?)null };
        return fld;
      }

      var unknownFarm = ParseFarm(root);
      var unknownField = new Field("UnknownField") { Name = "UnknownField", Farm = CheckFarm(unknownFarm) ? unknownFarm : null };
      return unknownField;
    }

    private static bool CheckFarm(Farm farm)
    {
      // is farm valid
      if (farm.Client != null)
        return true;

      //is farm unknown?
      if (farm.Name != "UnknownFarm" && farm.Client == null)
        return true;

      return false;
    }

    /// <summary>
    /// Parse the Farm
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    private static Farm ParseFarm(XElement root)
    {
      if (root.Element(RavenXMLNodes.Farm) != null)
      {
        string farmname = root.Element(RavenXMLNodes.Farm).Element(RavenXMLNodes.Name) != null ? root.Element(RavenXMLNodes.Farm).Element(RavenXMLNodes.Name).Value : "UnknownFarm";
        var farm = new Farm(farmname) { Name = farmname, Client = ParseClient(root) };
        return farm;
      }
      var client = ParseClient(root);
      // When there is no Farm element, the placeholder farm keeps the client only when a real
      // client name was parsed.
      var unknownFarm = new Farm("UnknownFarm") { Name = "UnknownFarm", Client = client.Name != "UnknownClient" ? client : null };
      return unknownFarm;
    }

    /// <summary>
    /// Parse the Client
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    private static Client ParseClient(XElement root)
    {
      if (root.Element(RavenXMLNodes.Customer) != null)
      {
        string clientname = root.Element(RavenXMLNodes.Customer).Element(RavenXMLNodes.Name) != null ? root.Element(RavenXMLNodes.Customer).Element(RavenXMLNodes.Name).Value : "UnknownClient";
        var client = new Client(clientname) { Name = clientname };
        return client;
      }
      var c = new Client("UnknownClient") { Name = "UnknownClient" };
      return c;
    }

    /// <summary>
    /// Read Operator info from XML
    /// </summary>
    /// <param name="summary"></param>
    /// <param name="root"></param>
    private static void ReadOperators(Summary summary, XElement root)
    {
      int counter = 0;
      if (root.Element(RavenXMLNodes.Operators) != null)
      {
        if (root.Element(RavenXMLNodes.Operators).HasElements)
        {
          foreach (var item in root.Element(RavenXMLNodes.Operators).Elements())
          {
            // Create with a name fallback
            Operator op = new Operator("operator" + counter);
            // then override with actual
            if (item.Element(RavenXMLNodes.Name) != null)
              op.Name = item.Element(RavenXMLNodes.Name).Value;
            // FirstName and LastName are used only when there is no Name. With only a LastName,
            // the name becomes the fallback followed by the last name, for example "operator0
            // Smith".
            if (item.Element(RavenXMLNodes.FirstName) != null && item.Element(RavenXMLNodes.Name) == null)
              op.Name = item.Element(RavenXMLNodes.FirstName).Value;
            if (item.Element(RavenXMLNodes.LastName) != null && item.Element(RavenXMLNodes.Name) == null)
              op.Name = op.Name + " " + item.Element(RavenXMLNodes.LastName).Value;
            op.LicenseNumber = item.Element(RavenXMLNodes.LicenseNumber) != null ? item.Element(RavenXMLNodes.LicenseNumber).Value : null;
            if (item.Element(RavenXMLNodes.Address1) != null)
              op.Properties.Add(new System.Collections.Generic.KeyValuePair<string, object>("Address", item.Element(RavenXMLNodes.Address1).Value));

            summary.Operators.Add(op);
            ++counter;
          }
        }
      }
    }
    #endregion
  }
}
