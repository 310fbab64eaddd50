/*
 * Checks the two example screens of the Visualizador level: the rotating model and the scaled GUI
 * labels. They drive the screens through button taps and timed waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TestesExemplos : Mundo {
	[Fact]
	public void VisualizadorGiraNoEixoEscolhidoESai(){
		Carregar("Visualizador");
		Transform modelo = Achar<Rotacionar>().transform;
		Tocar("Rotacionar");
		Esperar(0.2f);
		// Angles are compared as strings, which the Vector3 stub rounds to one decimal, so tiny
		// float errors don't fail.
		Assert.Equal(new Vector3(0, 1, 0).ToString(), modelo.rotation.eulerAngles.ToString());
		Tocar("Forward");
		Esperar(0.2f);
		Assert.Equal(new Vector3(0, 1.1f, 1).ToString(), modelo.rotation.eulerAngles.ToString());
		Tocar("Rotacionar");
		Esperar(0.2f);
		Assert.Equal(new Vector3(0, 1.1f, 1.1f).ToString(), modelo.rotation.eulerAngles.ToString());
		Tocar("Sair");
		Assert.True(Motor.encerrado);
	}

	[Fact]
	public void GuiEmEscalaNosCantos(){
		Screen.width = 960;
		Carregar("Visualizador");
		ElementoGUI[] rotulos = Motor.desenhados.Where(e => e.estilo == "rotulo").ToArray();
		Assert.Equal(2, rotulos.Length);
		Assert.Equal(new Rect(42, 42, 320, 80), rotulos[0].tela);
		// Screen height is left at the 600 the expected rects imply; the second label ends 40 px
		// from the right and bottom edges.
		Assert.Equal(new Rect(960 - 360, 600 - 120, 320, 80), rotulos[1].tela);
	}
}
