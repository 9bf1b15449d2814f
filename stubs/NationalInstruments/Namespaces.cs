// Stand-in for NI Measurement Studio: namespaces that Form1.cs and reader.cs import but whose types
// the viewer does not call. A namespace exists for the compiler only with a type in it.
namespace NationalInstruments { class Namespace { } }
namespace NationalInstruments.Analysis { class Namespace { } }
namespace NationalInstruments.Analysis.Conversion { class Namespace { } }
namespace NationalInstruments.Analysis.Math { class Namespace { } }
namespace NationalInstruments.Analysis.SpectralMeasurements { class Namespace { } }
namespace NationalInstruments.Analysis.Dsp { class Namespace { } }
namespace NationalInstruments.Analysis.Dsp.Filters { class Namespace { } }
namespace NationalInstruments.Analysis.Monitoring { class Namespace { } }
namespace NationalInstruments.Analysis.Statistics { class Namespace { } }
namespace NationalInstruments.Common { class Namespace { } }
namespace NationalInstruments.Common.Internal { class Namespace { } }
