namespace SeltaVel.Ui.Examples.Log {

}
