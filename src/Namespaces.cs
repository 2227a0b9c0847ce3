// Namespaces that the scripts import and take nothing from.
namespace ChipEvent { }
namespace BoardEvent { }
namespace StageEvent { }
namespace ReelExpectEvent { }
namespace GameMessageEnum { }
namespace App.Message { }
namespace io.lansato.utils { }
